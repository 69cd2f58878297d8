/*
 * Compares the screen against an 1136×640 design size. Height is normalized to 640, and the
 * relative scale is the resulting width divided by 1136. For example, a 2048×1536 screen gives
 * 853.3/1136 ≈ 0.751. RelativeScreenScale is computed on first read and then cached, while
 * CurrentWidth is recomputed on each read.
 */
using UnityEngine;

public class UIScreen
{
	public const float BASE_SCREEN_WIDTH = 1136;
	public	const float BASE_SCREEN_HEIGHT = 640;
    private static float mRelativeScreenScale = 1f;
	
	private static bool mIsInitRelativeScreenScale = false;
	
	private static float CalRelativeScale()
	{
		if(Screen.width == BASE_SCREEN_WIDTH  && Screen.height == BASE_SCREEN_HEIGHT)
			return 1.0f;
	
		float width = 0;
		float height = 0;
		width = Screen.width;
		height = Screen.height;
		
        float scale = width * 1.0f / (height * 1.0f);
		float svWidth  = BASE_SCREEN_HEIGHT * scale;
		return svWidth / BASE_SCREEN_WIDTH;
		
	}



	
    public static float CurrentWidth
    {
        get
        {
            float scale = Screen.width * 1.0f / (Screen.height * 1.0f);
            return BASE_SCREEN_HEIGHT * scale;
        }
    }

    public static float RelativeScreenScale
	{
		get
		{
			if(mIsInitRelativeScreenScale == false)
			{
				mRelativeScreenScale = CalRelativeScale();
				mIsInitRelativeScreenScale = true;

            }
			return mRelativeScreenScale;
		}
	}
	
	
	
}
