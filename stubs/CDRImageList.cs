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
        private readonly ICDRImage[] images;

        public CDRImageList(params ICDRImage[] images)
        {
            this.images = images;
        }

        public int Count => images.Length;

        public ICDRImage this[int Index] => images[Index - 1];
    }
}
