/*
 * Maps a star rating to a sprite name in half-star bands. The top band starts at 4.75 rather than
 * 5.
 */
using UnityEngine;

public class RHelper {
	
	public static string GetStarsSpriteName(float Stars) {
		
		if(Stars < 1)
			return "stars_00";
		
		if(Stars >= 1 && Stars < 1.5f)
			return "stars_10";
		
		if(Stars >= 1.5f && Stars < 2)
			return "stars_15";
		
		if(Stars >= 2 && Stars < 2.5f)
			return "stars_20";
		
		if(Stars >= 2.5f && Stars < 3)
			return "stars_25";
		
		if(Stars >= 3 && Stars < 3.5f)
			return "stars_30";
		
		if(Stars >= 3.5f && Stars < 4)
			return "stars_35";
		
		if(Stars >= 4 && Stars < 4.5f)
			return "stars_40";
		
		// This band is narrower: 4.7 gives stars_45 and 4.8 gives stars_50.
		if(Stars >= 4.5f && Stars < 4.75f)
			return "stars_45";
		
		if(Stars >= 4.75f)
			return "stars_50";
		
		// This is reached only by NaN, which fails every comparison above.
		return "stars_00";
	}
}
