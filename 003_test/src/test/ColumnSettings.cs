/*
 * Holds one display column's name, position and visible flag for serialization.
 */
namespace test
{
    /// <summary>
    /// Columnsettings-Serializationsklasse.
    /// </summary>
    public class ColumnSettings
    {
        public int Order;

        public string Name = string.Empty;

        public bool Checked = true;
    }
}
