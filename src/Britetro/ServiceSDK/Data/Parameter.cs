/*
 * Holds a mutable pair of strings. The constructor sets both fields and the properties can replace
 * them later, and null is accepted for either one.
 */
namespace Britetro.ServiceSDK.Data
{
    public sealed class Parameter
    {
        private string name;

        private string value;

        public Parameter(string _name, string _value)
        {
            this.name = _name;
            this.value = _value;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
