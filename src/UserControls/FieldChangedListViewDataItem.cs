namespace InfoPathDebugger.UserControls
{
    /// <summary>
    /// One row of the monitor's list views: a field and its last change.
    /// </summary>
    public class FieldChangedListViewDataItem
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public string Operation { get; set; }

        public string Time { get; set; }
    }
}
