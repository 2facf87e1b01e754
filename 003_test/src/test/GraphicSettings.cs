/*
 * Stores the chosen graph view, starting with the altitude graph.
 */
namespace test
{
    /// <summary>
    /// GraphicSettings-Serializationsklasse
    /// </summary>
    public class GraphicSettings
    {
        public GRAPHFORMAT GraphFormat = GRAPHFORMAT.eAltitude;
    }
}
