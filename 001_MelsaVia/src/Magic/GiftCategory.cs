/*
 * Holds three integer category codes, 1 to 3: Dress, Item and Live2d.
 */
using System;

namespace Magic {
    public struct GiftCategory {
        public const Int32 Dress = 1;
        public const Int32 Item = 2;
        public const Int32 Live2d = 3;
    }
}
