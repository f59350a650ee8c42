/*
 * Holds a name paired with a flag saying whether it is visible.
 */
namespace YearAlbum.Model
{
    public class ConfigDesign
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
    }

}
