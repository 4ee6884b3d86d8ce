using System.Globalization;

namespace Free3DVideoMaker
{
    /// <summary>
    /// One of the engine's anaglyph methods, as the method list shows it.
    /// </summary>
    public class AnaglyphMethod
    {
        public AnaglyphMethod(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Anaglyph {0}", Id);
        }
    }
}
