using System;
namespace Brivitro.Model.Data.Glossary
{
    public class TermTypeObject
    {
        public int TermTypeId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string ListName { get; set; }
        public int IconId { get; set; }
        public int Sort { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// The type's title as a word following another ("Add business term"): each word starts
        /// in lower case, except words written all in capitals (acronyms such as "KPI").
        /// </summary>
        public static string GetTitleAsSuffixWord(string title)
        {
            if (string.IsNullOrEmpty(title))
                return title;

            var words = title.Split(' ');
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                if (word.Length > 0 && !(word.Length > 1 && word.ToUpperInvariant() == word))
                {
                    words[i] = char.ToLowerInvariant(word[0]) + word.Substring(1);
                }
            }
            return string.Join(" ", words);
        }
    }
}
