using System;
using System.Runtime.InteropServices;
internal sealed class SwScale : object {
	[DllImport("swscale-0.dll", EntryPoint = "swscale_version")]
	public static extern int swscale_version();
	[DllImport("swscale-0.dll", EntryPoint = "sws_freeContext")]
	public static extern void sws_freeContext(IntPtr context);
	[DllImport("swscale-0.dll", EntryPoint = "sws_getContext")]
	public static extern IntPtr sws_getContext(int srcWidth, int srcHeight, int srcFormat, int dstWidth, int dstHeight, int dstFormat, int flags, IntPtr srcFilter, IntPtr dstFilter, IntPtr param);
	[DllImport("swscale-0.dll", EntryPoint = "sws_getCachedContext")]
	public static extern IntPtr sws_getCachedContext(IntPtr context, int srcWidth, int srcHeight, int srcFormat, int dstWidth, int dstHeight, int dstFormat, int flags, IntPtr srcFilter, IntPtr dstFilter, IntPtr param);
	[DllImport("swscale-0.dll", EntryPoint = "sws_freeFilter")]
	public static extern void sws_freeFilter(IntPtr filter);
	[DllImport("swscale-0.dll", EntryPoint = "sws_getDefaultFilter")]
	public static extern IntPtr sws_getDefaultFilter(float lumaGBlur, float chromaGBlur, float lumaSharpen, float chromaSharpen, float chromaHShift, float chromaVShift, int verbose);
	[DllImport("swscale-0.dll", EntryPoint = "sws_scale")]
	public static extern int sws_scale(IntPtr context, IntPtr[] srcSlice, int[] srcStride, int srcSliceY, int srcSliceHeight, IntPtr[] dst, int[] dstStride);
	private SwScale() {
	}
}
