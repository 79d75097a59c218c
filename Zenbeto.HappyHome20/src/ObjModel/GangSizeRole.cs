/*
 * Packs a smartplate gang's role and size into one byte and unpacks it again. The int constructor
 * splits the low and high nibbles, GangSizeRoleValue recombines them, and equality and hashing
 * both use Role and Size together.
 */
using System;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class GangSizeRole
    {
        private int _size;

        public GangRole Role { get; set; }
        public int Size
        {
            get { return _size; }
            set
            {
                // Only values above MAX_SP_SIZE are rejected here. Both constructors go through
                // this setter, so they throw in the same way.
                if (value > SmartPlateConstants.MAX_SP_SIZE)
                {
                    throw new ArgumentException("Smartplate element size out of range [1,6]");
                }
                _size = value;
            }
        }

        public int GangSizeRoleValue
        {
            get
            {
                return CombineSizeAndRole();
            }
        }
        public GangSizeRole()
        {
        }
        public GangSizeRole(int  gangSizeRole)
        {
            // The low nibble is the role and the high nibble is the size; bits above the low byte
            // are masked away. For 35, the role is 35&15 = 3 and the size is (35&240)>>4 = 2,
            // provided 3 is a defined GangRole.
            byte roleValueRead = (byte)(gangSizeRole & 15);  ;
            byte gangSizeValueRead = (byte)((gangSizeRole & 240) >> 4);
            if (Enum.IsDefined(typeof(GangRole), (GangRole)roleValueRead) )
            {
                Role = (GangRole)roleValueRead;
                Size = gangSizeValueRead;
            }
            else
            {
                throw new ArgumentException("Wrong role received");
            }
        }
        public GangSizeRole(int size, GangRole role)
        {
            this.Size = size;
            this.Role = role;
        }

        private byte CombineSizeAndRole()
        {
            byte numSize = (byte)this.Size;
            byte roleNum = (byte)this.Role;
            // Inverse of the int constructor: size 2 and role 3 give 3 | (2<<4) = 35.
            return (byte)(roleNum | (numSize << 4));
        }

        public override bool Equals(object obj)
        {
            var role = obj as GangSizeRole;
            return role != null &&
                   Role == role.Role &&
                   Size == role.Size;
        }

        public override int GetHashCode()
        {
            var hashCode = 779037789;
            hashCode = hashCode * -1521134295 + Role.GetHashCode();
            hashCode = hashCode * -1521134295 + Size.GetHashCode();
            return hashCode;
        }
    }
}
