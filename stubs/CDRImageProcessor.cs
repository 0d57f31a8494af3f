// Stands in for the image processor library CDRImageProcessLib (ICDRImageProcessor,
// CDRImageProcessorClass, REVEALER_PARAMS). Spot remover, max contrast, sharpen, equalize and
// emboss work on the image's pixels through ICDRImage. The multi-image processing
// (ProcessusMaximus and its mapping) reports itself not available and the revealer leaves the
// image as it was: nothing here shows their rules.
namespace CDRImageProcessLib
{
    using System;
    using System.Runtime.InteropServices;
    using CDRDATADBLib;

    /// <summary>
    /// The revealer's settings; change items store this layout byte for byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct REVEALER_PARAMS
    {
        public int additional_scan_pairs;
        public int apply_spot_remover;
        public int image1_cursor1;
        public int image1_cursor2;
        public int image1_weight;
        public int image2_cursor1;
        public int image2_cursor2;
        public int image2_weight;
        public int orig_weight;
        public int reserved1;
        public int reserved2;
    }

    public interface ICDRImageProcessor
    {
        void SpotRemover(object pImage);

        void MaxContrast(object pImage);

        void Sharpen(object pImage);

        void Equalize(object pImage);

        void Emboss(object pImage);

        void Revealer(object pImage, REVEALER_PARAMS Params);

        bool IsProcessusMaximusAvailable(object pImage);

        bool ProcessusMaximus(object pImage, out object pResults, ref string Enhancements);

        bool ProcessusMaximusMapping(object pSharpImage, object pOriginalImage, ref string MappingXml);
    }

    public class CDRImageProcessorClass : ICDRImageProcessor
    {
        /// <summary>
        /// A pixel brighter or darker than all eight of its neighbours takes the median of its
        /// 3x3 neighbourhood.
        /// </summary>
        public void SpotRemover(object pImage) => Process(pImage, (p, w, h, max) =>
        {
            int[] n = new int[9];
            return Interior(p, w, h, i =>
            {
                for (int k = 0; k < 9; k++)
                    n[k] = p[i + (k / 3 - 1) * w + k % 3 - 1];
                Array.Sort(n);
                return (p[i] == n[0] && p[i] < n[1]) || (p[i] == n[8] && p[i] > n[7]) ? n[4] : p[i];
            });
        });

        /// <summary>
        /// Scales the pixel values linearly so that the darkest becomes 0 and the brightest the
        /// depth's maximum.
        /// </summary>
        public void MaxContrast(object pImage) => Process(pImage, (p, w, h, max) =>
        {
            int lo = int.MaxValue, hi = int.MinValue;
            foreach (int v in p)
            {
                lo = Math.Min(lo, v);
                hi = Math.Max(hi, v);
            }
            int[] r = new int[p.Length];
            for (int i = 0; i < p.Length; i++)
                r[i] = hi > lo ? (int)((long)(p[i] - lo) * max / (hi - lo)) : p[i];
            return r;
        });

        /// <summary>
        /// Adds the Laplacian to each pixel, which amplifies edges.
        /// </summary>
        public void Sharpen(object pImage) => Process(pImage, (p, w, h, max) =>
            Interior(p, w, h, i => 5 * p[i] - p[i - 1] - p[i + 1] - p[i - w] - p[i + w]));

        /// <summary>
        /// Histogram equalization: each value maps to its share of the cumulative histogram.
        /// </summary>
        public void Equalize(object pImage) => Process(pImage, (p, w, h, max) =>
        {
            long[] cdf = new long[max + 1];
            foreach (int v in p)
                cdf[v]++;
            for (int v = 1; v <= max; v++)
                cdf[v] += cdf[v - 1];
            // first: the count of the lowest value present, which maps to 0.
            long first = 0;
            foreach (long c in cdf)
                if ((first = c) > 0)
                    break;
            int[] r = new int[p.Length];
            for (int i = 0; i < p.Length; i++)
                r[i] = p.Length > first ? (int)((cdf[p[i]] - first) * max / (p.Length - first)) : p[i];
            return r;
        });

        /// <summary>
        /// Relief: the difference along the diagonal, around mid grey.
        /// </summary>
        public void Emboss(object pImage) => Process(pImage, (p, w, h, max) =>
            Interior(p, w, h, i => p[i + w + 1] - p[i - w - 1] + (max + 1) / 2));

        public void Revealer(object pImage, REVEALER_PARAMS Params)
        {
            // Not available here: the image stays as it was.
        }

        public bool IsProcessusMaximusAvailable(object pImage) => false;

        public bool ProcessusMaximus(object pImage, out object pResults, ref string Enhancements)
        {
            pResults = null;
            return false;
        }

        public bool ProcessusMaximusMapping(object pSharpImage, object pOriginalImage, ref string MappingXml) => false;

        /// <summary>
        /// Reads the image's pixels (one byte each up to 8 bits deep, else two, low byte first),
        /// runs the filter over them with the row width, row count and the depth's maximum, and
        /// puts the result, held to 0..maximum, back into the image.
        /// </summary>
        private static void Process(object pImage, Func<int[], int, int, int, int[]> filter)
        {
            ICDRImage image = pImage as ICDRImage;
            if (image == null)
                return;
            byte[] buffer = image.GetPixelsSingleDim(out int width, out short depth) as byte[];
            // Colour images (more than 16 bits a pixel) are left as they were.
            if (buffer == null || width <= 0 || depth > 16)
                return;
            int size = depth > 8 ? 2 : 1;
            int max = (1 << depth) - 1;
            int[] pixels = new int[buffer.Length / size];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = Math.Min(max, size == 2 ? buffer[2 * i] | buffer[2 * i + 1] << 8 : buffer[i]);
            int[] result = filter(pixels, width, pixels.Length / width, max);
            for (int i = 0; i < result.Length; i++)
            {
                int v = Math.Max(0, Math.Min(max, result[i]));
                if (size == 2)
                {
                    buffer[2 * i] = (byte)v;
                    buffer[2 * i + 1] = (byte)(v >> 8);
                }
                else
                {
                    buffer[i] = (byte)v;
                }
            }
            object data = buffer;
            image.PutPixelsSingleDim(width, depth, ref data);
        }

        /// <summary>
        /// A copy of the pixels in which each pixel off the border takes the value that pixel
        /// gives for its index; the border keeps its values.
        /// </summary>
        private static int[] Interior(int[] p, int w, int h, Func<int, int> pixel)
        {
            int[] r = (int[])p.Clone();
            for (int y = 1; y < h - 1; y++)
                for (int x = 1; x < w - 1; x++)
                    r[y * w + x] = pixel(y * w + x);
            return r;
        }
    }
}
