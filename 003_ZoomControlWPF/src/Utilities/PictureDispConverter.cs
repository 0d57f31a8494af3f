/*
 * Builds OLE IPictureDisp objects from a WPF BitmapSource, a GDI+ Icon or Image, or a raw bitmap
 * handle, and can also return a bare GDI bitmap handle made from a BitmapSource. Each
 * ToIPictureDisp overload fills a PICTDESC descriptor with a handle and passes it to
 * OleCreatePictureIndirect with fOwn true, so the resulting picture owns that handle. For a
 * BitmapSource, the pixels are copied into a row-padded buffer and described in a BITMAPINFO. A
 * DIB section is then created, and the bytes are written into its memory.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
namespace ZoomControlWPF.Utilities
{
    public class PictureDispConverter
    {
        /// <summary>
        /// With PreserveSig false, a failing HRESULT is raised as an exception and the out
        /// interface becomes the return value. AsAny marshals the descriptor class by its
        /// sequential field layout.
        /// </summary>
        [DllImport("OleAut32.dll", EntryPoint = "OleCreatePictureIndirect", ExactSpelling = true, PreserveSig = false)]
        private static extern stdole.IPictureDisp
           OleCreatePictureIndirect([MarshalAs(UnmanagedType.AsAny)] object picdesc,
         ref Guid iid, // IIDRef         
         bool fOwn);

        [DllImport("gdi32.dll", EntryPoint = "CreateDIBSection")]
        private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, uint Usage, out IntPtr bits, IntPtr hSection, uint dwOffset);
        private static uint BI_RGB = 0;
        private static uint DIB_RGB_COLORS = 0;

        /// <summary>
        /// This is an instance field rather than a constant because every call passes it by ref.
        /// </summary>
        private Guid iPictureDispGuid = typeof(stdole.IPictureDisp).GUID;

        /// <summary>
        /// The descriptors are classes with sequential layout, so they are marshalled as a pointer
        /// to their fields in declaration order, starting with the structure size.
        /// </summary>
        private static class PICTDESC
        {
            //Picture Types ---------
            private const short PICTYPE_UNINITIALIZED = -1;
            private const short PICTYPE_NONE = 0;
            private const short PICTYPE_BITMAP = 1;
            private const short PICTYPE_METAFILE = 2;
            private const short PICTYPE_ICON = 3;
            private const short PICTYPE_ENHMETAFILE = 4;

            [StructLayout(LayoutKind.Sequential)]
            public class Icon
            {
                internal int cbSizeOfStruct = Marshal.SizeOf(typeof(PICTDESC.Icon));
                internal int picType = PictureDispConverter.PICTDESC.PICTYPE_ICON;
                internal IntPtr hicon = IntPtr.Zero;
                internal int unused1;
                internal int unused2;

                internal Icon(System.Drawing.Icon icon)
                {
                    // This creates a new icon handle that the picture owns once it is created; the
                    // bitmap it is made from is released here.
                    using (System.Drawing.Bitmap bitmap = icon.ToBitmap())
                    {
                        this.hicon = bitmap.GetHicon();
                    }
                }
            }

            [StructLayout(LayoutKind.Sequential)]
            public class Bitmap
            {
                internal int cbSizeOfStruct = Marshal.SizeOf(typeof(PICTDESC.Bitmap));
                internal int picType = PictureDispConverter.PICTDESC.PICTYPE_BITMAP;
                internal IntPtr hbitmap = IntPtr.Zero;
                internal IntPtr hpal = IntPtr.Zero;
                internal int unused;

                internal Bitmap() { }
                internal Bitmap(System.Drawing.Bitmap bitmap)
                {
                    // GetHbitmap creates a new GDI bitmap handle, separate from the Bitmap object,
                    // and the picture takes ownership of it.
                    this.hbitmap = bitmap.GetHbitmap();
                }

                internal Bitmap(BitmapSource bitmapSource)
                {
                    this.hbitmap = ConvertBitmapSourceToBitmap(bitmapSource);
                }

                /// <summary>  
                /// Converts a WPF bitmap source into a GDI DIB section handle.
                /// </summary>  
                /// <param name="bitmapSource"></param>  
                /// <returns></returns>  
                public IntPtr ConvertBitmapSourceToBitmap(BitmapSource bitmapSource)
                {
                    // No format conversion is done, so the DIB keeps the source's bits per pixel
                    // and byte order.
                    var bitsPerPixel = bitmapSource.Format.BitsPerPixel;
                    var width = bitmapSource.PixelWidth;
                    var height = bitmapSource.PixelHeight;

                    // This is bytes per row, rounded up to a multiple of 4 as a DIB row is. Width
                    // 100 gives 13, padded to 16, at one bit per pixel and 300 at 24.
                    var stride = (int)Math.Ceiling(width * bitsPerPixel / 8.0);
                    for (; stride % 4 != 0; stride++) ;

                    // The buffer holds height rows of stride bytes each, and CopyPixels fills it
                    // from the whole image starting at offset 0.
                    var pixelBuffer = new byte[height * stride];
                    if (null != pixelBuffer)
                    {
                        bitmapSource.CopyPixels(pixelBuffer, stride, 0);
                    }

                    var bi = new BITMAPINFO();
                    // 40 is the size of the header fields only, without the colour table that
                    // follows them.
                    bi.biSize = 40;
                    bi.biWidth = width;
                    // A negative height makes GDI treat the rows as top-down, the order CopyPixels gives.
                    bi.biHeight = -height;
                    bi.biPlanes = 1;
                    bi.biBitCount = (short)bitsPerPixel;
                    bi.biCompression = BI_RGB;
                    // The padded rows times the height. Width 100 and height 10 at one bit per
                    // pixel give 16 * 10 = 160.
                    bi.biSizeImage = (uint)(stride * height);
                    bi.biXPelsPerMeter = 0xf4240;
                    bi.biYPelsPerMeter = 0xf4240;
                    // Only formats of up to 8 bits per pixel have a colour table.
                    var clrUsed = (bitsPerPixel <= 8) ? (UInt32)(1 << bitsPerPixel) : 0;
                    bi.biClrUsed = clrUsed;
                    bi.biClrImportant = clrUsed;

                    // The array always has 256 entries to match the marshalled SizeConst. Only the
                    // 1-bit case fills entries, with black and white, and other indexed formats
                    // keep a zeroed table.
                    bi.cols = new UInt32[256];
                    if (bitsPerPixel == 1)
                    {
                        bi.cols[0] = MAKERGB(0, 0, 0);
                        bi.cols[1] = MAKERGB(255, 255, 255);
                    }

                    IntPtr ipBits;
                    IntPtr hbm = IntPtr.Zero;

                    // With DIB_RGB_COLORS, the cols entries are read as colour values rather than
                    // palette indices. ipBits receives a pointer to the section's pixel memory.
                    try { hbm = CreateDIBSection(IntPtr.Zero, ref bi, DIB_RGB_COLORS, out ipBits, IntPtr.Zero, 0); }
                    catch (Exception ex) { throw ex; }

                    // The DIB rows use the same padded stride as the buffer, so index y * stride +
                    // x addresses the same byte in both, and only nonzero bytes are written.
                    // Building this requires unsafe code to be enabled.
                    unsafe
                    {
                        var pDIBBits = (byte*)(void*)ipBits;
                        for (var y = 0; y < height; y++)
                        {
                            for (var x = 0; x < stride; x++)
                            {
                                var i = (y * stride) + x;
                                var p = pixelBuffer[i];
                                if (p != 0x00)
                                {
                                    pDIBBits[i] = p;
                                }
                            }
                        }
                    }
                    // The caller receives the new GDI handle and is responsible for it unless it
                    // is handed to a picture that owns it.
                    return hbm;
                }
            }
        }
        /// <summary>
        /// The layout is a bitmap info header followed by 256 colour entries. This matches biSize
        /// 40 plus the colour table marshalled inline.
        /// </summary>
        private struct BITMAPINFO
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public uint[] cols;
        }

        private static uint MAKERGB(int r, int g, int b)
        {
            return (uint)((((b) & 0xFF) | ((r & 0xFF) << 8)) | ((g & 0xFF) << 16));
        }
        /// <summary>
        /// The descriptor's constructor makes an icon handle, which this picture then owns.
        /// </summary>
        public stdole.IPictureDisp ToIPictureDisp(System.Drawing.Icon icon)
        {
            PictureDispConverter.PICTDESC.Icon pictIcon = new PictureDispConverter.PICTDESC.Icon(icon);
            return OleCreatePictureIndirect(pictIcon, ref iPictureDispGuid, true);
        }

        public stdole.IPictureDisp ToIPictureDisp(BitmapSource bitmapSource)
        {
            PictureDispConverter.PICTDESC.Bitmap pictBmp = new PictureDispConverter.PICTDESC.Bitmap(bitmapSource);
            return OleCreatePictureIndirect(pictBmp, ref iPictureDispGuid, true);
        }
        /// <summary>
        /// An Image that is not a Bitmap is first drawn into a new Bitmap, because only a Bitmap
        /// can give an HBITMAP.
        /// </summary>
        public stdole.IPictureDisp ToIPictureDisp(System.Drawing.Image image)
        {
            System.Drawing.Bitmap bmp = image is System.Drawing.Bitmap ? (System.Drawing.Bitmap)image : new System.Drawing.Bitmap(image);
            PictureDispConverter.PICTDESC.Bitmap pictBmp = new PictureDispConverter.PICTDESC.Bitmap(bmp);
            // The picture owns its own bitmap handle, so the copy made here is released.
            if (bmp != image)
            {
                bmp.Dispose();
            }
            return OleCreatePictureIndirect(pictBmp, ref iPictureDispGuid, true);
        }
        /// <summary>
        /// The caller's handle is passed with fOwn true, so the picture takes ownership of it.
        /// </summary>
        public stdole.IPictureDisp ToIPictureDisp(IntPtr hBitmap)
        {

            PictureDispConverter.PICTDESC.Bitmap pictBmp = new PictureDispConverter.PICTDESC.Bitmap();
            pictBmp.hbitmap = hBitmap;
            return OleCreatePictureIndirect(pictBmp, ref iPictureDispGuid, true);

        }

        /// <summary>
        /// This returns the DIB section handle directly, without wrapping it in a picture.
        /// </summary>
        public IntPtr ToHBitmap(BitmapSource bitmapSource)
        {
            PICTDESC.Bitmap pictBmp = new PICTDESC.Bitmap();
            return pictBmp.ConvertBitmapSourceToBitmap(bitmapSource);
        }
    }
}
