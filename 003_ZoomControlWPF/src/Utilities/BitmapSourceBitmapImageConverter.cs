using System.IO;
using System.Windows.Media.Imaging;

namespace ZoomControlWPF.Utilities
{
    public static class BitmapSourceBitmapImageConverter
    {
        /// <summary>
        /// Copies the bitmap into a BitmapImage by encoding it as PNG and decoding it again.
        /// </summary>
        public static BitmapImage BitmapSourceToBitmapImage(BitmapSource bitmapSource)
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapSource));

            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Save(stream);
                stream.Position = 0;

                // OnLoad decodes the whole stream in EndInit, so the stream can be closed after it.
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = stream;
                bitmapImage.EndInit();
                return bitmapImage;
            }
        }
    }
}
