// Stands in for the image server's data factory (ICDRDataFactory, CDRDataFactoryClass), whose
// class identity is not known: it makes new image objects of the server.
namespace CDRDATADBLib
{
    public interface ICDRDataFactory
    {
        CDRImage CreateUnassignedImage();
    }

    public class CDRDataFactoryClass : ICDRDataFactory
    {
        /// <summary>
        /// A new image of the server, tied to no series or record until the caller fills it.
        /// </summary>
        public CDRImage CreateUnassignedImage()
        {
            return new CDRImageClass();
        }
    }
}
