using System;

namespace CommonLib
{
    /// <summary>
    /// Marks a record field as a table column. BasicDBClass reads it when it builds the insert,
    /// query and update statements; view columns are left out of them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ColumnAttrib : Attribute
    {
        public string ColumnName { get; set; }
        public bool IsViewColumn { get; set; }
    }
}
