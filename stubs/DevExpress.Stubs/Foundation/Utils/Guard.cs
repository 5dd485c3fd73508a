// Stand-in for the vendor's DevExpress.Utils.Guard: argument checks that throw on a missing argument.
using System;

namespace DevExpress.Utils {
    public static class Guard {
        public static void ArgumentNotNull(object value, string name) {
            if(value == null)
                throw new ArgumentNullException(name);
        }
        public static void ArgumentIsNotNullOrEmpty(string value, string name) {
            if(value == null)
                throw new ArgumentNullException(name);
            if(value.Length == 0)
                throw new ArgumentException("The string must not be empty.", name);
        }
    }
}
