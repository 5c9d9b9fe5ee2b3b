/// <summary>
/// Carries the chosen stage from the title scene to the game scene. StageButtonManager fills it
/// before loading "Main"; GameManager reads it there.
/// </summary>
public class SettingValue
{
    static SettingValue _settingValue = null;

    public int startStage;
    public int gameMode;
    public int maxStage;

    public static SettingValue GetData
    {
        get
        {
            if (_settingValue == null)
            {
                _settingValue = new SettingValue();
            }
            return _settingValue;
        }
    }

    public void Setting(int maxStage)
    {
        this.maxStage = maxStage;
    }
}
