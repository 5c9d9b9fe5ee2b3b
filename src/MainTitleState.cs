/// <summary>
/// The screen the title scene shows; MainTitleManager keeps it in nowState.
/// </summary>
public enum MainTitleState
{
    TITLE,
    LOADING,
    CHAPTER,
    SHOP,
}
