/*
 * Plain struct holding six integer time fields, Year through Sec.
 */
using UnityEngine;


struct AdsNowTime
{
	public int Year;
	public int Moon;
	public int Day;
	public int Hour;
	public int Min;
	public int Sec;
}
