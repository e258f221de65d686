// Stand-in for Firebase Analytics: one named value of a logged event.
namespace Firebase.Analytics
{
    public class Parameter
    {
        public string Name { get; }

        public object Value { get; }

        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public Parameter(string name, long value)
        {
            Name = name;
            Value = value;
        }
    }
}
