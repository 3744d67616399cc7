namespace pelreto.PrgmDisplay
{
    /// <summary>
    /// An item of a row's function list: holds the function and shows its name.
    /// </summary>
    public class ButtonListItemWrapper
    {
        public ButtonFunction buttonFunction;

        public ButtonListItemWrapper(ButtonFunction f)
        {
            buttonFunction = f;
        }

        public override string ToString()
        {
            return buttonFunction.ToString();
        }
    }
}
