/*
 * Holds star data for XML serialization: a list of StarBO entries plus four
 * InAppBundleFacebookSlotsBO values, each behind a plain get/set property. The XmlType attribute
 * fixes the type name to StarInfoBO, and XmlSerializer maps the public read/write properties. No
 * field has an initializer, so every property reads null until a caller assigns it.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "StarInfoBO")]
    public class StarInfoBO
    {
        /// <summary>
        /// Null until assigned, so callers must set it or check for null before iterating.
        /// </summary>
        private List<StarBO> _Star;

        private InAppBundleFacebookSlotsBO _Star2;

        private InAppBundleFacebookSlotsBO _Star3;

        private InAppBundleFacebookSlotsBO _Star4;

        private InAppBundleFacebookSlotsBO _Star5;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances.
        /// </summary>
        public StarInfoBO()
        {
        }

        public List<StarBO> Star
        {
            get
            {
                return this._Star;
            }
            set
            {
                this._Star = value;
            }
        }

        public InAppBundleFacebookSlotsBO Star2
        {
            get
            {
                return this._Star2;
            }
            set
            {
                this._Star2 = value;
            }
        }

        public InAppBundleFacebookSlotsBO Star3
        {
            get
            {
                return this._Star3;
            }
            set
            {
                this._Star3 = value;
            }
        }

        public InAppBundleFacebookSlotsBO Star4
        {
            get
            {
                return this._Star4;
            }
            set
            {
                this._Star4 = value;
            }
        }

        public InAppBundleFacebookSlotsBO Star5
        {
            get
            {
                return this._Star5;
            }
            set
            {
                this._Star5 = value;
            }
        }
    }
}
