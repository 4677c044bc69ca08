namespace Nester.Rewriter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// The transformations that the rewriting may apply, read from a plain XML file whose elements
    /// are the script's nodes and whose attributes are their properties.
    /// </summary>
    [Serializable]
    public class MutationScript : IAcceptChild
    {
        private readonly List<Transformation> transformations = new List<Transformation>();

        public List<Transformation> Transformations
        {
            get { return transformations; }
        }

        public static MutationScript Load(string fileName)
        {
            return (MutationScript)Build(XElement.Load(fileName));
        }

        private static IAcceptChild Build(XElement element)
        {
            IAcceptChild node;
            switch (element.Name.LocalName)
            {
                case "MutationScript":
                    node = new MutationScript();
                    break;
                case "Transformation":
                    node = new Transformation();
                    break;
                case "Replace":
                    node = new Replacement();
                    break;
                default:
                    throw new FormatException("Unknown element in the mutation script: " + element.Name);
            }
            foreach (XAttribute attribute in element.Attributes())
                node.SetProperty(attribute.Name.LocalName, attribute.Value);
            foreach (XElement child in element.Elements())
                node.AddChild(Build(child));
            node.ConstructionComplete();
            return node;
        }

        /// <summary>The replacements of the transformations that are on, for one token.</summary>
        public IEnumerable<KeyValuePair<Transformation, Replacement>> ReplacementsOf(string token)
        {
            return from transformation in transformations
                   where transformation.Enabled
                   from replacement in transformation.Replacements
                   where replacement.From == token
                   select new KeyValuePair<Transformation, Replacement>(transformation, replacement);
        }

        public void AddChild(IAcceptChild child)
        {
            transformations.Add((Transformation)child);
        }

        public void SetProperty(string property, string value)
        {
            throw new FormatException("MutationScript has no property " + property);
        }

        public void ConstructionComplete()
        {
        }
    }

    /// <summary>
    /// A named group of replacements, which the user switches on or off.
    /// </summary>
    [Serializable]
    public class Transformation : IAcceptChild
    {
        private readonly List<Replacement> replacements = new List<Replacement>();

        public Transformation()
        {
            Enabled = true;
        }

        public string Name { get; private set; }

        public bool Enabled { get; set; }

        public List<Replacement> Replacements
        {
            get { return replacements; }
        }

        public void AddChild(IAcceptChild child)
        {
            replacements.Add((Replacement)child);
        }

        public void SetProperty(string property, string value)
        {
            if (property == "Name")
                Name = value;
            else if (property == "Enabled")
                Enabled = bool.Parse(value);
            else
                throw new FormatException("Transformation has no property " + property);
        }

        public void ConstructionComplete()
        {
            if (string.IsNullOrEmpty(Name) || replacements.Count == 0)
                throw new FormatException("A transformation needs a Name and at least one Replace");
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Turns one operator or literal token into another.
    /// </summary>
    [Serializable]
    public class Replacement : IAcceptChild
    {
        public string From { get; private set; }

        public string To { get; private set; }

        public void AddChild(IAcceptChild child)
        {
            throw new FormatException("Replace has no children");
        }

        public void SetProperty(string property, string value)
        {
            if (property == "From")
                From = value;
            else if (property == "To")
                To = value;
            else
                throw new FormatException("Replace has no property " + property);
        }

        public void ConstructionComplete()
        {
            if (string.IsNullOrEmpty(From) || string.IsNullOrEmpty(To))
                throw new FormatException("Replace needs From and To");
        }
    }
}
