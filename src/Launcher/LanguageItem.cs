namespace Launcher
{
    /// <summary>
    /// An entry of the language list: the language's code, shown by its own name.
    /// </summary>
    class LanguageItem
    {
        public string code;
        private string name;

        public LanguageItem(string code, string name)
        {
            this.code = code;
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
