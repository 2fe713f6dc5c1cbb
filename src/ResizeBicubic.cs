/*
 * Builds a 65×65 height grid by bicubic resampling of a source texture's red channel onto a 72×72
 * sample grid. Each positive sample then gains noise detail in proportion to its height, damped by
 * a city mask sampled at the matching position. The four-sample border on each side is dropped.
 * BiCubicKernel supplies the cubic B-spline weights for the 4×4 taps.
 */
using UnityEngine;
using System;

public class ResizeBicubic {
	
	public static Single[,] Resize(Texture2D sourceData, Texture2D noiseData, Texture2D Cities, float pxstartx, float pxstarty) {
		
		Single[,] heights = new Single[65, 65];
		
		// 64 plus 4 margin samples on each side gives 72.
		int sampleWidth = 64+4+4;
		int sampleHeight = 64+4+4;
		int sourceWidth = sourceData.width;
		int sourceHeight = sourceData.height;
		
		// For example, a 144-pixel source gives 2 source pixels per sample.
		double pixelsPerSampleX = (double)sourceWidth/sampleWidth;
		double pixelsPerSampleY = (double)sourceHeight/sampleHeight;
		double dx, dy, fractionX, fractionY, weight, weightY;
		int sourceX, column, sourceY, row;
		
		double value;
		
		Color sourcePixel;
		Single noiseValue;
		double detailingValue;
		Single cityAlpha;
		
		int lastSourceRow = sourceHeight - 1;
		int lastSourceColumn = sourceWidth - 1; 
		
		for(int sampleY= 0; sampleY < sampleHeight; sampleY++) {
			
			// The 0.5 shift centres samples on pixels; sourceY truncates toward zero, so dy near -0.5
			// still yields row 0.
			dy = (sampleY * pixelsPerSampleY) - 0.5;
			sourceY = (int)dy;
			fractionY = dy - sourceY;
			
			for(int sampleX = 0; sampleX < sampleWidth; sampleX++) {
				
				dx = (sampleX * pixelsPerSampleX) - 0.5;
				sourceX = (int)dx;
				fractionX = dx - sourceX;
				
				value = 0;
				
				// Four rows, from -1 to 2 around sourceY, are weighted; indices are clamped so
				// edge pixels repeat.
				for(int m = -1; m < 2+1; m++) {
					
					weightY = BiCubicKernel(fractionY - m);
					
					row = sourceY + m;
					if(row < 0)
						row = 0;
					
					if(row > lastSourceRow)
						row = lastSourceRow;
					
					for(int n = -1; n < 2+1; n++) {
						
						// The kernel is symmetric, so argument order does not matter. At fraction
						// 0 the weights are 1/6, 2/3 and 1/6, summing to 1.
						weight = BiCubicKernel(n - fractionX) * weightY;
						
						column = sourceX + n;
						if(column < 0)
							column = 0;
						if( column > lastSourceColumn )
							column = lastSourceColumn;
						
						sourcePixel = sourceData.GetPixel(column,row);
						
						value += weight * sourcePixel.r;
						
					}
				}
				
				// Only positive heights get detail. For example, value 0.5, noise 0.4 and city 0
				// gives 0.7, while city 1 adds nothing.
				if(value > 0)
				{
					// City UV is the pixel offset pxstart plus the sample offset in source pixels,
					// divided by 512.
					cityAlpha = Cities.GetPixelBilinear((pxstartx + sampleX*(float)pixelsPerSampleX) /512f, ((pxstarty + sampleY*(float)pixelsPerSampleY)/512f)).r;
					
					// Noise is read per sample index, not scaled to the source.
					noiseValue = noiseData.GetPixel(sampleX,sampleY).a;
					detailingValue = noiseValue * value;
					value += detailingValue * (1 - cityAlpha);
				}
				
				// Keeping samples 4 to 68 fills indices 0 to 64.
				if(sampleX>3 && sampleX<69 && sampleY>3 && sampleY<69) {
					heights[sampleY-4, sampleX-4] = (Single)value;
				}
			}
		}
		
		return heights;
	}
	
	/// <summary>
	/// Computes the cubic B-spline value (1/6)[(x+2)³₊ − 4(x+1)³₊ + 6x³₊ − 4(x−1)³₊], which is zero
	/// beyond ±2; for example, x=1 gives (27−32+6)/6 = 1/6.
	/// </summary>
	public static double BiCubicKernel(double x) {
		
		if (x > 2.0)
			return 0.0;
		
		double xMinusOne, xPlusOne, xPlusTwo;
		double result1, result2, result3, result4;
		
		xMinusOne = x - 1.0;
		xPlusOne = x + 1.0;
		xPlusTwo = x + 2.0;
		
		if (x + 2.0 <= 0.0)
			result1 = 0.0;
		else
			result1 = xPlusTwo * xPlusTwo * xPlusTwo;
		
		if (xPlusOne <= 0.0)
			result2 = 0.0;
		else
			result2 = xPlusOne * xPlusOne * xPlusOne;
		
		if (x <= 0.0)
			result3 = 0.0;
		else
			result3 = x * x * x;
		
		if (xMinusOne <= 0.0)
			result4 = 0.0;
		else
			result4 = xMinusOne * xMinusOne * xMinusOne;
		
		return 0.166666666666666666 * (result1 - ((4.0 * result2) - ((6.0 * result3) - (4.0 * result4))));
	}
}
