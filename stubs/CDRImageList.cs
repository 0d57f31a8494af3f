// Stands in for the image server's image list (ICDRImageList, CDRImageList), in which the image
// processor hands back the images it made: a fixed list counted and indexed from 1.
namespace CDRDATADBLib
{
    public interface ICDRImageList
    {
        int Count { get; }

        ICDRImage this[int Index] { get; }
    }

    public class CDRImageList : ICDRImageList
    {
        private readonly ICDRImage[] m_Images;

        public CDRImageList(params ICDRImage[] images)
        {
            m_Images = images;
        }

        public int Count
        {
            get { return m_Images.Length; }
        }

        public ICDRImage this[int Index]
        {
            get { return m_Images[Index - 1]; }
        }
    }
}
