// Stands in for the image processor library CDRImageProcessLib (ICDRImageProcessor,
// CDRImageProcessorClass, REVEALER_PARAMS). Spot remover, max contrast, sharpen, equalize and
// emboss work on the image's pixels through ICDRImage. The processor's own multi-image processing
// is not rebuilt: ProcessusMaximus makes a smooth (3x3 mean) and a sharp (sharpen) copy of a grey
// image, its mapping names the requested map, and the revealer mixes the original, smooth and sharp
// values by the given weights. No lookup table is changed.
namespace CDRImageProcessLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml;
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
        public void SpotRemover(object pImage)
        {
            Process(pImage, SpotRemoverPixels);
        }

        /// <summary>
        /// Scales the pixel values linearly so that the darkest becomes 0 and the brightest the
        /// depth's maximum.
        /// </summary>
        public void MaxContrast(object pImage)
        {
            Process(pImage, MaxContrastPixels);
        }

        /// <summary>
        /// Adds the Laplacian to each pixel, which amplifies edges.
        /// </summary>
        public void Sharpen(object pImage)
        {
            Process(pImage, SharpenPixels);
        }

        /// <summary>
        /// Histogram equalization: each value maps to its share of the cumulative histogram.
        /// </summary>
        public void Equalize(object pImage)
        {
            Process(pImage, EqualizePixels);
        }

        /// <summary>
        /// Relief: the difference along the diagonal, around mid grey.
        /// </summary>
        public void Emboss(object pImage)
        {
            Process(pImage, EmbossPixels);
        }

        /// <summary>
        /// Combines the image's original, smoothed and sharp versions: after the spot remover, when
        /// it is asked for, each pixel becomes the weighted mean of its original (orig_weight),
        /// 3x3 mean (image1_weight) and sharpened (image2_weight) values. The cursor and scan-pair
        /// fields are not used.
        /// </summary>
        public void Revealer(object pImage, REVEALER_PARAMS Params)
        {
            if (Params.apply_spot_remover != 0)
            {
                SpotRemover(pImage);
            }
            Process(pImage, (pixels, width, height, maximum) =>
            {
                int[] smooth = MeanPixels(pixels, width, height, maximum);
                int[] sharp = SharpenPixels(pixels, width, height, maximum);
                long totalWeight = (long)Params.orig_weight + Params.image1_weight + Params.image2_weight;
                if (totalWeight <= 0)
                {
                    return pixels;
                }
                int[] result = new int[pixels.Length];
                for (int i = 0; i < pixels.Length; i++)
                {
                    long sharpValue = Math.Max(0, Math.Min(maximum, sharp[i]));
                    result[i] = (int)(((long)pixels[i] * Params.orig_weight + (long)smooth[i] * Params.image1_weight
                        + sharpValue * Params.image2_weight) / totalWeight);
                }
                return result;
            });
        }

        /// <summary>
        /// True when the image can be processed here: grey, at most 16 bits deep.
        /// </summary>
        public bool IsProcessusMaximusAvailable(object pImage)
        {
            byte[] buffer;
            int width;
            short depth;
            return ReadPixels(pImage as ICDRImage, out buffer, out width, out depth);
        }

        /// <summary>
        /// Returns in pResults an image list of two new images, each a copy of the input: [1] the
        /// smooth result (a 3x3 mean) and [2] the sharp result. The request in Enhancements is left
        /// as it came. False, with no results, for an image that can't be processed.
        /// </summary>
        public bool ProcessusMaximus(object pImage, out object pResults, ref string Enhancements)
        {
            pResults = null;
            if (!IsProcessusMaximusAvailable(pImage))
            {
                return false;
            }
            ICDRDataFactory factory = new CDRDataFactoryClass();
            CDRImage smoothImage = factory.CreateUnassignedImage();
            smoothImage.CopyFrom(pImage, 0);
            Process(smoothImage, MeanPixels);
            CDRImage sharpImage = factory.CreateUnassignedImage();
            sharpImage.CopyFrom(pImage, 0);
            Sharpen(sharpImage);
            pResults = new CDRImageList(smoothImage, sharpImage);
            return true;
        }

        /// <summary>
        /// Hands back the request with a root attribute "name" holding the requested map's name
        /// (the request's mapName).
        /// </summary>
        public bool ProcessusMaximusMapping(object pSharpImage, object pOriginalImage, ref string MappingXml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(MappingXml);
            document.DocumentElement.SetAttribute("name", document.DocumentElement.GetAttribute("mapName"));
            MappingXml = document.OuterXml;
            return true;
        }

        private static int[] SpotRemoverPixels(int[] pixels, int width, int height, int maximum)
        {
            int[] neighbours = new int[9];
            return Interior(pixels, width, height, index =>
            {
                FillNeighbourhood(pixels, width, index, neighbours);
                Array.Sort(neighbours);
                bool isSpot = (pixels[index] == neighbours[0] && pixels[index] < neighbours[1])
                    || (pixels[index] == neighbours[8] && pixels[index] > neighbours[7]);
                return isSpot ? neighbours[4] : pixels[index];
            });
        }

        private static int[] MaxContrastPixels(int[] pixels, int width, int height, int maximum)
        {
            int lowest = int.MaxValue;
            int highest = int.MinValue;
            foreach (int value in pixels)
            {
                lowest = Math.Min(lowest, value);
                highest = Math.Max(highest, value);
            }
            int[] result = new int[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                result[i] = highest > lowest
                    ? (int)((long)(pixels[i] - lowest) * maximum / (highest - lowest))
                    : pixels[i];
            }
            return result;
        }

        private static int[] SharpenPixels(int[] pixels, int width, int height, int maximum)
        {
            return Interior(pixels, width, height, index =>
            {
                return 5 * pixels[index] - pixels[index - 1] - pixels[index + 1]
                    - pixels[index - width] - pixels[index + width];
            });
        }

        /// <summary>
        /// The mean of each pixel's 3x3 neighbourhood.
        /// </summary>
        private static int[] MeanPixels(int[] pixels, int width, int height, int maximum)
        {
            int[] neighbours = new int[9];
            return Interior(pixels, width, height, index =>
            {
                FillNeighbourhood(pixels, width, index, neighbours);
                int sum = 0;
                foreach (int value in neighbours)
                {
                    sum += value;
                }
                return sum / 9;
            });
        }

        /// <summary>
        /// Fills neighbours with the 3x3 block of pixels centred on index, row by row.
        /// </summary>
        private static void FillNeighbourhood(int[] pixels, int width, int index, int[] neighbours)
        {
            for (int neighbour = 0; neighbour < 9; neighbour++)
            {
                neighbours[neighbour] = pixels[index + (neighbour / 3 - 1) * width + neighbour % 3 - 1];
            }
        }

        private static int[] EqualizePixels(int[] pixels, int width, int height, int maximum)
        {
            long[] cumulative = new long[maximum + 1];
            foreach (int value in pixels)
            {
                cumulative[value]++;
            }
            for (int value = 1; value <= maximum; value++)
            {
                cumulative[value] += cumulative[value - 1];
            }
            // first: the count of the lowest value present, which maps to 0.
            long first = 0;
            foreach (long count in cumulative)
            {
                first = count;
                if (first > 0)
                {
                    break;
                }
            }
            int[] result = new int[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                result[i] = pixels.Length > first
                    ? (int)((cumulative[pixels[i]] - first) * maximum / (pixels.Length - first))
                    : pixels[i];
            }
            return result;
        }

        private static int[] EmbossPixels(int[] pixels, int width, int height, int maximum)
        {
            return Interior(pixels, width, height, index =>
            {
                return pixels[index + width + 1] - pixels[index - width - 1] + (maximum + 1) / 2;
            });
        }

        /// <summary>
        /// Gets the image's pixel buffer (one byte a pixel up to 8 bits deep, else two, low byte
        /// first). False for no image and for colour images (more than 16 bits a pixel).
        /// </summary>
        private static bool ReadPixels(ICDRImage image, out byte[] buffer, out int width, out short depth)
        {
            buffer = null;
            width = 0;
            depth = 0;
            if (image == null)
            {
                return false;
            }
            buffer = image.GetPixelsSingleDim(out width, out depth) as byte[];
            return buffer != null && width > 0 && depth <= 16;
        }

        /// <summary>
        /// Reads the image's pixels, runs the filter over them with the row width, row count and
        /// the depth's maximum, and puts the result, held to 0..maximum, back into the image. An
        /// image that ReadPixels refuses is left as it was.
        /// </summary>
        private static void Process(object pImage, Func<int[], int, int, int, int[]> filter)
        {
            ICDRImage image = pImage as ICDRImage;
            byte[] buffer;
            int width;
            short depth;
            if (!ReadPixels(image, out buffer, out width, out depth))
            {
                return;
            }
            int size = depth > 8 ? 2 : 1;
            int maximum = (1 << depth) - 1;
            int[] pixels = new int[buffer.Length / size];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = Math.Min(maximum, size == 2 ? buffer[2 * i] | buffer[2 * i + 1] << 8 : buffer[i]);
            }
            int[] result = filter(pixels, width, pixels.Length / width, maximum);
            for (int i = 0; i < result.Length; i++)
            {
                int value = Math.Max(0, Math.Min(maximum, result[i]));
                if (size == 2)
                {
                    buffer[2 * i] = (byte)value;
                    buffer[2 * i + 1] = (byte)(value >> 8);
                }
                else
                {
                    buffer[i] = (byte)value;
                }
            }
            object data = buffer;
            image.PutPixelsSingleDim(width, depth, ref data);
        }

        /// <summary>
        /// A copy of the pixels in which each pixel off the border takes the value that pixelAt
        /// gives for its index; the border keeps its values.
        /// </summary>
        private static int[] Interior(int[] pixels, int width, int height, Func<int, int> pixelAt)
        {
            int[] result = (int[])pixels.Clone();
            for (int y = 1; y < height - 1; y++)
            {
                for (int x = 1; x < width - 1; x++)
                {
                    result[y * width + x] = pixelAt(y * width + x);
                }
            }
            return result;
        }
    }
}
