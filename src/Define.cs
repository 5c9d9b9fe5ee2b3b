/// <summary>
/// Shared enums for colours, door motions, bullet kinds, hide options, animation modes, start/stop
/// commands, camera views and zoom levels; members take default values counting from zero.
/// </summary>
public enum COLORLIST
{
    GREEN,
    RED,
}
public enum DOORMOTION
{
    ONDOOR,
    OFFDOOR,
}

public enum BULLETTYPE
{
    PLAYER,
    BULLET,
    BOM,
}

public enum ACTIVEOBJECTOPTION
{
    STARTHIDE,
    ENDHIDE,
    STARTENDHIDE,
    ENDSTARTHIDE,
    ALLUSE,
}

public enum AnimationMode
{
    ONEWAY,
    RETURNWAY,
    RETURSTATE,
}

public enum Command
{
    Start,
    Stop
}

public enum CameraView
{
    quaterView,
    centerView,
    bossView
}

public enum CameraZoom
{
    zoomIn,
    zoomOut,
    bossZoom,
    fullScreen
}
