// Stand-in for the Boo runtime that the scripts import (NuGet does not serve Boo.Lang): only
// RuntimeServices.op_Addition is called, which joins its two values as text.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object lhs, object rhs) =>
            Convert.ToString(lhs, CultureInfo.InvariantCulture) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
    }
}
