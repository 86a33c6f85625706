namespace Talmevik.Winform
{
    /// <summary>
    /// A combo box item that holds a value and is shown by its Name (DisplayMember "Name").
    /// </summary>
    public class ComboItem<T>
    {
        public ComboItem(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }

        public string Name
        {
            get { return Value == null ? "" : Value.ToString(); }
        }
    }
}
