using UnityEngine;
using System;

public class ResizeBicubic {
	
	/// <summary>
	/// Builds a 65x65 height grid from the red channel of sourceData, resampled over 72x72 samples
	/// so the outer four on each side can be dropped as a margin.
	/// </summary>
	public static Single[,] Resize(Texture2D sourceData, Texture2D noiseData, Texture2D Cities, float pxstartx, float pxstarty) {
		
		Single[,] newData2 = new Single[65, 65];
		
		int width2 = 64+4+4;
		int height2 = 64+4+4;
		int width1 = sourceData.width;
		int height1 = sourceData.height;
		
		// Source pixels per output sample; a 512-wide source gives about 7.11.
		double widthU = (double)width1/(double)width2;
		double heightU = (double)height1/(double)height2;
		double dx, dy, dx2, dy2, tmp2, tmp1;
		int x1, x2, ymin, ymax;
		
		double valueX;
		
		Color sourcePixel;
		Single noiseValue;
		double detailingValue;
		Single cityAlpha2;
		
		int height1LessW = height1 - 1;
		int width1LessW = width1 - 1; 
		
		for(int heightO= 0; heightO < height2; heightO++) {
			
			// The 0.5 shift centres samples on pixels; ymin truncates toward zero, so dy near -0.5
			// still yields row 0.
			dy = ((double)heightO * heightU) - 0.5;
			ymin = (int)dy;
			dy2 = dy - ymin;
			
			for(int widthO = 0; widthO < width2; widthO++) {
				
				dx = ((double)widthO * widthU) - 0.5;
				x1 = (int)dx;
				dx2 = dx - x1;
				
				valueX = 0;
				
				// A 4x4 neighbourhood from -1 to 2, with indices clamped to the source edges.
				for(int m = -1; m < 2+1; m++) {
					
					tmp1 = BiCubicKernel(dy2 - m);
					
					ymax = ymin + m;
					if(ymax < 0)
						ymax = 0;
					
					if(ymax > height1LessW)
						ymax = height1LessW;
					
					for(int n = -1; n < 2+1; n++) {
						
						tmp2 = BiCubicKernel(n - dx2) * tmp1;
						
						x2 = x1 + n;
						if(x2 < 0)
							x2 = 0;
						if( x2 > width1LessW )
							x2 = width1LessW;
						
						sourcePixel = sourceData.GetPixel(x2,ymax);
						
						valueX += tmp2 * (double)sourcePixel.r;
						
					}
				}
				
				// Noise detail is added only where the interpolated height is positive; city alpha
				// of 1 removes the detail entirely.
				if(valueX > 0)
				{
					// The city and source coordinates assume a 512-pixel texture.
					cityAlpha2 = Cities.GetPixelBilinear((pxstartx + widthO*(float)widthU) /512f, ((pxstarty + heightO*(float)heightU)/512f)).r;
					
					// noiseData is read directly at the output indices, so it must be at least
					// 72x72.
					noiseValue = noiseData.GetPixel(widthO,heightO).a;
					detailingValue = noiseValue * valueX;
					valueX += detailingValue * (1 - cityAlpha2);
				}
				
				// Keeps indices 4 to 68 only, which is exactly 65 entries per axis.
				if(widthO>3 && widthO<69 && heightO>3 && heightO<69) {
					newData2[heightO-4, widthO-4] = (Single)valueX;
				}
			}
		}
		
		return newData2;
	}
	
	/// <summary>
	/// Cubic B-spline weight; it is nonzero only for |x| &lt; 2, and the four weights for one
	/// sample sum to 1.
	/// </summary>
	public static double BiCubicKernel(double x) {
		
		if (x > 2.0)
			return 0.0;
		
		double xPlusOne, x2Less, x2Plus;
		double result1, result2, result3, result4;
		
		xPlusOne = x - 1.0;
		x2Less = x + 1.0;
		x2Plus = x + 2.0;
		
		if (x + 2.0 <= 0.0)
			result1 = 0.0;
		else
			result1 = x2Plus * x2Plus * x2Plus;
		
		if (x2Less <= 0.0)
			result2 = 0.0;
		else
			result2 = x2Less * x2Less * x2Less;
		
		if (x <= 0.0)
			result3 = 0.0;
		else
			result3 = x * x * x;
		
		if (xPlusOne <= 0.0)
			result4 = 0.0;
		else
			result4 = xPlusOne * xPlusOne * xPlusOne;
		
		return 0.166666666666666666 * (result1 - ((4.0 * result2) - ((6.0 * result3) - (4.0 * result4))));
	}
}
