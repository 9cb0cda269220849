/*
 * Groups a list of gifts with a list of user profiles. Both lists start empty rather than null,
 * and each getter returns the stored list, so callers can add to it in place.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class WebUserGiftBO
    {
        private List<WebGiftBO> _WebGift = new List<WebGiftBO>();

        private List<UserClientBO> _UserGift = new List<UserClientBO>();

        public List<WebGiftBO> WebGift
        {
            get
            {
                return this._WebGift;
            }
            set
            {
                this._WebGift = value;
            }
        }

        public List<UserClientBO> UserGift
        {
            get
            {
                return this._UserGift;
            }
            set
            {
                this._UserGift = value;
            }
        }
    }
}
