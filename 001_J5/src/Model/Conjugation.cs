/*
 * Holds two small data types: an adjective whose conjugated forms are computed by AdjForms at
 * construction, and a conjugation parsed from a star-delimited string.
 */
using System;
using System.Collections.Generic;
using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public class Adjective
    {
        public string DictionaryForm;
        public AdjType AdjType;
        public string English;
        public List<AdjForm> Forms = new List<AdjForm>();

        public Adjective(string dictionaryForm, string english, AdjType adjType)
        {
            DictionaryForm = dictionaryForm;
            AdjType = adjType;
            English = english;
            // Replaces the empty list set by the field initializer.
            Forms = AdjForms.GetConjugationsForAdj(this);
        }
    }

    public class Conjugation
    {
        public string RootJ;
        public string Ending;
        public string ConjJ;
        public string Eng;
        public string AudioFile;
        public string WordType;

        public Conjugation(string dataString)
        {
            var split = dataString.Split("*", StringSplitOptions.None);
            // Only strings that split into 8 or 9 fields are accepted, and only the first six
            // fields are kept. Any other count leaves every field null, including ConjJ and Eng.
            if(split.Length == 8 || split.Length == 9)
            {
                RootJ = split[0];
                Ending = split[1];
                ConjJ = split[2];
                Eng = split[3];
                AudioFile = split[4];
                WordType = split[5];
            }
        }
    }
}
