/*
 * Defines an instance method, GetVersionsLower4, that returns null.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace CallaLio.Client.Commons.Utils.Registry
{
    public class FrameworkHelper
    {
        public List<String> GetVersionsLower4()
        {
            return null;
        }
    }
}
