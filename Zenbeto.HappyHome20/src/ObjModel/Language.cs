/*
 * Enumerates fourteen language codes; en is first, so it is zero and the default.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public enum Language 
    {
        en, it, es, fr, pt, mk, hr, ar, de, hu, he, ro, sl, sq
    }
}
