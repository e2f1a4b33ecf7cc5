// Stands in for the namespaces SparkSoft.ZipExplore and SparkSoft.Windows.Net.WinForms of the maker's
// libraries: the callers only import them, so each holds one empty internal type.
namespace SparkSoft.ZipExplore
{
	internal class NamespaceHolder
	{
	}
}

namespace SparkSoft.Windows.Net.WinForms
{
	internal class NamespaceHolder
	{
	}
}
