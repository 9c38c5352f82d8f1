/*
 * Holds one displayed question together with its review data, a starting vertical position and an
 * opacity, all as public mutable fields.
 */
using J5.Model;
using J5.ViewModels;

namespace J5.Views.CustomControls
{
    public class ShownQuestionData
    {
        #region Fields




        public HandsFreeQuestion Question;

        public ReviewData ReviewData;

        public double OriginalYLocation;
        /// <summary>
        /// The constructor does not set this, so it stays 0 until assigned.
        /// </summary>
        public double TranslatedYLocation;


        public double Opacity;

        #endregion

        #region Constructor




        public ShownQuestionData(HandsFreeQuestion question, ReviewData reviewData, double originalYLocation, double opacity)
        {
            this.Question = question;
            this.ReviewData = reviewData;

            this.OriginalYLocation = originalYLocation;

            this.Opacity = opacity;
        }

        #endregion
    }
}
