namespace CyvoDex.Constants
{
    /// <summary>
    /// Enum that contains the different states available for contact input values.
    /// </summary>
    public enum ContactInputAssignement
    {
        /// <summary>
        /// Each value selects what a contact input is bound to; 0 means it has no binding.
        /// </summary>
        NOT_ASSINGED = 0x00, // 0
        SCENE = 0x01, // 1
        PRODUCT_GROUP = 0x02, // 2
        BY_MODE = 0x03, // 3
    }
}
