using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using QRCoder;

namespace Pharmacy.POS.Win.Common
{
    /// <summary>
    /// The QR code printed on a fiscal receipt, made from the receipt's link (QRCodeURL).
    /// </summary>
    public static class QRCodeHelper
    {
        public static ImageSource GenerateQRCodeImageSource(string text)
        {
            byte[] png;
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            {
                png = new PngByteQRCode(data).GetGraphic(5);
            }

            var image = new BitmapImage();
            using (var stream = new MemoryStream(png))
            {
                // OnLoad reads the whole stream now, so it can be closed before the image is shown.
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }
    }
}
