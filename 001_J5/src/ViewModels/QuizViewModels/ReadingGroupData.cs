/*
 * Groups the w items collected under one reading string; ws starts empty so callers can add to it
 * directly.
 */
using System.Collections.Generic;

namespace J5.ViewModels.QuizViewModels
{
    public class ReadingGroupData
    {
        public string Reading;
        public List<Model.SQLEntities.W> ws = new List<Model.SQLEntities.W>();

        public ReadingGroupData(string reading)
        {
            Reading = reading;
        }
    }
}
