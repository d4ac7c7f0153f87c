// Stands in for I2 Localization's TermData: one term and its text in each language of the source.
namespace I2.Loc
{
    public class TermData
    {
        public string Term = string.Empty;
        public string[] Languages = new string[0];
    }
}
