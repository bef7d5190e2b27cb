/*
 * Holds a return's TIN and names, orders such records by last name and then by first name, and
 * pairs a folder with a file mask.
 */
using System;
using System.Collections.Generic;

namespace ClearTaxpayerData
{
    public class TinInfo
    {
        public TinInfo(string tin, string firstName, string lastName)
        {
            Tin = tin;
            FirstName = firstName;
            LastName = lastName;
        }

        public string Tin { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    /// <summary>
    /// Orders returns by last name, then by first name.
    /// </summary>
    public class TinInfoComparer : IComparer<TinInfo>
    {
        public int Compare(TinInfo x, TinInfo y)
        {
            // The comparison is culture-aware, so the order follows the current culture's rules;
            // first names only break ties, e.g. Ann Zeta sorts before Bob Zeta, and both come
            // after Bob Adams.
            int byLast = String.Compare(x.LastName, y.LastName, StringComparison.CurrentCulture);
            return byLast != 0 ? byLast : String.Compare(x.FirstName, y.FirstName, StringComparison.CurrentCulture);
        }
    }

    public class FolderAndMask
    {
        public FolderAndMask(string folder, string mask)
        {
            Folder = folder;
            Mask = mask;
        }

        public string Folder { get; set; }
        public string Mask { get; set; }
    }
}
