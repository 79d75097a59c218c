namespace CyvoDex.Constants
{
    public enum NodeParameter
    {
        /// <summary>
        /// MP is 0 and FP1-FP16 are 1-16, so FPn has the value n. 0xFF marks the parameter as
        /// unused.
        /// </summary>
        MP = 0x00, // 0
        FP1 = 0x01, // 1
        FP2 = 0x02, // 2
        FP3 = 0x03, // 3
        FP4 = 0x04, // 4
        FP5 = 0x05, // 5
        FP6 = 0x06, // 6
        FP7 = 0x07, // 7
        FP8 = 0x08, // 8
        FP9 = 0x09, // 9
        FP10 = 0x0a, // 10
        FP11 = 0x0b, // 11
        FP12 = 0x0c, // 12
        FP13 = 0x0d, // 13
        FP14 = 0x0e, // 14
        FP15 = 0x0f, // 15
        FP16 = 0x10, // 16
        /// <summary>
        /// The upper (OP) and lower (ON) curtain entries of a side-by-side tilt node in
        /// sysComponents.
        /// </summary>
        OP = 0x11, // 17
        ON = 0x12, // 18
        NOT_USED = 0xFF, // 255
    }
}
