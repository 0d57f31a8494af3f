/*
 * Declares the creatable COM types as empty interfaces over their base interfaces, so code writes
 * `new CDRPatient()` and gets an object whose members all come from the base interface. Casting a
 * COM object to one of these queries it for the Guid given here, so each Guid must match the IID
 * the component exposes.
 */
namespace CDRDATADBLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interfaces: each carries its default interface's IID, and CoClass lets `new X()`
    /// create the matching XClass.
    /// </summary>
    [ComImport, Guid("5DAFC314-673A-415E-81CB-C4ABD9F2394C"), CoClass(typeof(CDRImageClass))]
    public interface CDRImage : ICDRImage
    {
    }

    [ComImport, Guid("E38632A5-BEC0-499A-9CB5-37B3EC6C7404"), CoClass(typeof(CDRSeriesClass))]
    public interface CDRSeries : ICDRSeries
    {
    }

    [ComImport, Guid("10F972B4-4235-4609-8B20-9A1806C02FDD"), CoClass(typeof(CDRStudyClass))]
    public interface CDRStudy : ICDRStudy
    {
    }

    [ComImport, Guid("4484E2D5-BC91-4C57-844A-9B2ACC2E7AA1"), CoClass(typeof(CDRPatientClass))]
    public interface CDRPatient : ICDRPatient
    {
    }

    [ComImport, Guid("EA6FB9D5-4316-43C6-AB39-423DAAC24CFF"), CoClass(typeof(CDRViewSetClass))]
    public interface CDRViewSet : ICDRViewSet
    {
    }

    [ComImport, Guid("A1C1BF74-ED80-11D5-8277-00B0D0403E92"), CoClass(typeof(CDRVolumeClass))]
    public interface CDRVolume : ICDRVolume
    {
    }

    [ComImport, Guid("A1C1BF76-ED80-11D5-8277-00B0D0403E92"), CoClass(typeof(CDRVolumeQueryClass))]
    public interface CDRVolumeQuery : ICDRVolumeQuery
    {
    }

    [ComImport, Guid("7BF86AB4-195B-11D5-81B0-00B0D0403E92"), CoClass(typeof(CDRWorkstationClass))]
    public interface CDRWorkstation : ICDRWorkstation
    {
    }

    [ComImport, Guid("7BF86AB6-195B-11D5-81B0-00B0D0403E92"), CoClass(typeof(CDRWorkstationQueryClass))]
    public interface CDRWorkstationQuery : ICDRWorkstationQuery
    {
    }

    /// <summary>
    /// DBConnOpt builds on IDBConnOpt, not on an ICDR interface.
    /// </summary>
    [ComImport, Guid("C57E7F66-641B-11D5-81F4-00B0D0403E92"), CoClass(typeof(DBConnOptClass))]
    public interface DBConnOpt : IDBConnOpt
    {
    }

    /// <summary>
    /// Unlike the others, this name differs from its base: Settings builds on ICDRDataSettingsDB
    /// and creates a SettingsClass.
    /// </summary>
    [ComImport, Guid("A4FD67B2-1ADB-447F-89EF-D746E6950EBB"), CoClass(typeof(SettingsClass))]
    public interface Settings : ICDRDataSettingsDB
    {
    }

}
