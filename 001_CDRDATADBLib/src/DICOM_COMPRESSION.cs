/*
 * Lists DICOM compression modes with fixed integer values. The values cross the COM boundary as
 * numbers, so existing entries must not be renumbered.
 */
namespace CDRDATADBLib
{
	public enum DICOM_COMPRESSION
	{
		
		DICOM_UNCOMPRESSED = 0,
		
		DICOM_RLE = 1,
		
		DICOM_JPEG = 2,
		
		DICOM_JPEG_2000 = 3,
		
		DICOM_JPEG_2000_LOSSLESS = 4,
	}
}
