/*
 * Lets a user enter one vocabulary entry as four bound text fields and upload it with the add
 * command. The command fetches all entries from the server, takes the next id after the highest
 * level-6 id, sends the entry, then clears the fields on success or shows an error in the level
 * field.
 */
using J5.Server;
using J5.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using WebModels;
using Xamarin.Forms;
using System.Linq;

namespace J5.ForMe
{
    public class LessonBuilderVocabInputViewModel : ViewModel
    {
        private String jlptLevelText;
        private String kjText;
        private String kText;
        private String engText;

        public LessonBuilderVocabInputViewModel(INavigation navigation) : base(navigation)
        {
            JlptLevelText = "6";
        }

        public String JlptLevelText
        {
            get => jlptLevelText;
            set => Set(ref jlptLevelText, value);
        }
        public String KjText
        {
            get => kjText;
            set => Set(ref kjText, value);
        }
        public String KText
        {
            get => kText;
            set => Set(ref kText, value);
        }
        public String EngText
        {
            get => engText;
            set => Set(ref engText, value);
        }

        public ICommand AddButtonHit
        {
            get => new Command(async () =>
            {
                // A null result counts as an empty list, so the first id given is 1.
                var allVocab = await ServerHelper.GetAll() ?? new List<Vocab>();
                int maxId = 0;
                // Only level-6 entries set the id, whatever level is typed; for example, ids 3 and
                // 7 give the new entry id 8.
                allVocab.Where(o => o.JlptLevel == 6).ToList().ForEach(o =>
                {
                    if (o.JlptLevel == 6 && o.id > maxId) 
                        maxId=Convert.ToInt32(o.id);
                    });

                int jlpt;
                // Text that is not a whole number skips the upload.
                if (int.TryParse(JlptLevelText, out jlpt))
                {
                    if (await ServerHelper.AddOrUpdateVocab(new Vocab(jlpt, maxId + 1, 0, KjText, KText, EngText, "", "", "", "", "", 9999999, 1)))
                    {
                        JlptLevelText = "6";
                        KjText = string.Empty;
                        KText = string.Empty;
                        EngText = string.Empty;

                    }
                    else
                    {

                        // This text does not parse as a number, so each later press shows the
                        // parse error until the level is retyped.
                        JlptLevelText = "!!!!!!!!!!!! Upload Error !!!!!!!!!!!!!!";
                    }
                    
                }
                else
                {
                    JlptLevelText = "Error!!!!!!!!!!!!!!!!!!!!!!!!!!";
                }
            });
        }


    }
}
