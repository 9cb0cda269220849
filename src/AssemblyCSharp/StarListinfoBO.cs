/*
 * Pairs an info text with a list of StarBO entries. Both start non-null, as an empty string and an
 * empty list, so readers can use them without null checks unless a caller sets null.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class StarListinfoBO
    {
        private string _Info_Text = string.Empty;

        private List<StarBO> _Stars = new List<StarBO>();

        public StarListinfoBO()
        {
        }

        public string Info_Text
        {
            get
            {
                return this._Info_Text;
            }
            set
            {
                this._Info_Text = value;
            }
        }

        public List<StarBO> Stars
        {
            get
            {
                return this._Stars;
            }
            set
            {
                this._Stars = value;
            }
        }
    }
}
