/*
 * Identifies each display product; values count up from 0 in listed order, so HDRM is 0.
 */
namespace pelreto.PrgmDisplay.Products
{
    public enum DisplayProduct : int
    {
        HDRM, HDRMCRH, HDRM530, PTAC2, PSM, PSMCAN
    }
}
