//거울 방향
public enum MirrorDir
{
	UPDOWN,
	DOWNUP,
	LEFTRIGHT,
	RIGHTLEFT,
}
