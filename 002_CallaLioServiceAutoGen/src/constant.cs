/*
 * Declares the same three integer rate constants in four namespaces, with equal values in every
 * copy, so code in any of them reads identical numbers. Because they are const, their values are
 * built into calling assemblies at compile time, and changing one means rebuilding those callers.
 */
namespace CallaLio.Service.AutoGen {
    public static class ttypeConstants
    {
        /// <summary>
        /// Each constant is ten times the next: 10000, 1000, 100.
        /// </summary>
        public const int RATE_PERCENT = 10000;
        public const int RATE_DISCOUNT = 1000;
        public const int RATE_AMOUNT = 100;
    }
}

namespace CallaLio.Service.AutoGen.Obravan {
    public static class ttypeConstants
    {
        public const int RATE_PERCENT = 10000;
        public const int RATE_DISCOUNT = 1000;
        public const int RATE_AMOUNT = 100;
    }
}

namespace CallaLio.Service.AutoGen.Prod {
    public static class ttypeConstants
    {
        public const int RATE_PERCENT = 10000;
        public const int RATE_DISCOUNT = 1000;
        public const int RATE_AMOUNT = 100;
    }
}

namespace CallaLio.Service.AutoGen.Report {
    public static class ttypeConstants
    {
        public const int RATE_PERCENT = 10000;
        public const int RATE_DISCOUNT = 1000;
        public const int RATE_AMOUNT = 100;
    }
}
