/*
 * Event data carrying the string ID of the button that was hit.
 */
using System;

namespace J5.Views.CustomControls
{
    public class ConjButtonHitEventArgs : EventArgs
    {
        public string ButtonID { get; }

        public ConjButtonHitEventArgs(string buttonId)
        {
            ButtonID = buttonId;
        }
    }
}
