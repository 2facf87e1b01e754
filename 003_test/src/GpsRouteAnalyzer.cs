using System.Data;

sealed partial class GpsRouteAnalyzer
{
    /// <summary>
    /// Keeps the upload table as given. It is not added to a DataSet here, because the same table
    /// goes into the ProjectStore next.
    /// </summary>
    private void setDataTable ( DataTable uploadDataTable ) {
        dt = uploadDataTable;
    }

    /// <summary>
    /// A new, empty course-segment table that belongs to no DataSet yet, so the ProjectStore can
    /// add it.
    /// </summary>
    private DataTable getCoursesDataTable ( ) {
        return new DataTable ( );
    }

    /// <summary>
    /// A point of a segment; no member of it is read yet.
    /// </summary>
    private struct SegmentPoint {
    }
}

/// <summary>
/// State of the route chart; it holds nothing yet.
/// </summary>
sealed class ChartState
{
    public ChartState ( )
    {
    }
}
