/*
 * Holds export settings as public fields: ten strings looked up through StringResources.GetString
 * for each new instance, and four floats with fixed defaults. Each CutExporter and GpsTrackReader
 * builds its own instance, so each one repeats the lookups, and a change to a field affects only
 * that owner.
 */
using System.Text;

public sealed class ExportSettings
{
    /// <summary>
    /// Field initializers run in declaration order for every new instance, before the empty
    /// constructor body.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string TcxPrefix = StringResources.GetString(148058336);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string TcxSuffix = StringResources.GetString(148058355);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string GpxPrefix = StringResources.GetString(148058322);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string GpxSuffix = StringResources.GetString(148058280);

    /// <summary>
    /// GpsTrackReader joins SchemaFolder and a schema file name by plain concatenation, so any
    /// separator between them has to be part of one of the two strings.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string SchemaFolder = StringResources.GetString(148058298);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string TcxSchemaFile = StringResources.GetString(148058259);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string GpxSchemaFile = StringResources.GetString(148062078);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string ExportFolder = StringResources.GetString(148062028);

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string ExportExtension = StringResources.GetString(148061985);

    /// <summary>
    /// CutExporter puts FilePrefix directly in front of its base name when it builds both output
    /// paths.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public string FilePrefix = StringResources.GetString(148061957);

    /// <summary>
    /// The float fields have no range checks; readers get whatever value was last assigned.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public float MaxPointSpacing = 0.8f;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public float MinSectionGap = 0.5f;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public float SmoothingFactor = 0.1f;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    public float ThresholdRatio = 0.3f;

    public ExportSettings()
    {

    }
}
