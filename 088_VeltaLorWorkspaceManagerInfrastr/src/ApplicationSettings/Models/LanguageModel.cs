/*
 * Describes a selectable language whose identity rests only on Id. Two instances with the same Id
 * are equal and hash alike, even when their names, short names or IsArabic flags differ.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Models
{
    public class LanguageModel
    {
        public bool IsArabic { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public string ShortName { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is LanguageModel)) return false;

            LanguageModel o = (LanguageModel)obj;
            return Id.Equals(o.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
