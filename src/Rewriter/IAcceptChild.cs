/*
 * Contract for nodes built from child nodes and string properties, then marked complete.
 */
namespace Nester.Rewriter
{
	public interface IAcceptChild
	{
		void AddChild(IAcceptChild child);
		void SetProperty(string property, string value);

		void ConstructionComplete();
	}
}
