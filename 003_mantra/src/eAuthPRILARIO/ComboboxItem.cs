namespace eAuthPRILARIO
{
    /// <summary>
    /// An entry of a ComboBox filled by hand: the box shows Text and the code keeps Value.
    /// </summary>
    public class ComboboxItem
    {
        public string Text { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
