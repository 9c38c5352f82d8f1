/*
 * Attribute holding a display label, read from its Text property.
 */
using System;
namespace J5.Extensions
{
    public class DisplayText : Attribute
    {
        public DisplayText(string Text)
        {
            this.Text = Text;
        }

        public string Text { get; set; }
    }
}
