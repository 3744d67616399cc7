/*
 * Maps between DisplayProduct values and their display-name strings in both directions.
 */
using System;

namespace pelreto.PrgmDisplay.Products {
    public class ProductNames {
        public const string HDRM_NAME = "HDRM";
        public const string HDRMCRH_NAME = "HDRM-CRH";
        public const string HDRM530_NAME = "HDRM-530";
        public const string PTAC_NAME = "PTAC";
        public const string PSM_NAME = "PSM";
        public const string PSMCAN_NAME = "PSMCAN";

        /// <summary>
        /// PTAC2 maps to the name PTAC, and any value not listed returns an empty string.
        /// </summary>
        public static string GetProductName(DisplayProduct displayProduct) {
            switch(displayProduct) {
                case DisplayProduct.HDRM:
                    return HDRM_NAME;
                case DisplayProduct.HDRMCRH:
                    return HDRMCRH_NAME;
                
                case DisplayProduct.PTAC2:
                    return PTAC_NAME;
                case DisplayProduct.PSM:
                    return PSM_NAME;
                case DisplayProduct.PSMCAN:
                    return PSMCAN_NAME;
                case DisplayProduct.HDRM530:
                    return HDRM530_NAME;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The input is upper-cased before a case-sensitive compare, so hdrm-530 matches HDRM-530.
        /// A null name throws at ToUpper, and an empty or unknown name returns HDRM.
        /// </summary>
        public static DisplayProduct GetProductFromName(string name) {
            name = name.ToUpper();
            if (string.Compare(HDRM_NAME, name) == 0)
                return DisplayProduct.HDRM;
            if (string.Compare(HDRMCRH_NAME, name) == 0)
                return DisplayProduct.HDRMCRH;
            if (string.Compare(PTAC_NAME, name) == 0)
                return DisplayProduct.PTAC2;
            if (string.Compare(PSM_NAME, name) == 0)
                return DisplayProduct.PSM;
            if (string.Compare(PSMCAN_NAME, name) == 0)
                return DisplayProduct.PSMCAN;
            if(string.Compare(HDRM530_NAME, name)==0)
                return DisplayProduct.HDRM530;
            return DisplayProduct.HDRM;
        }
    }
}
