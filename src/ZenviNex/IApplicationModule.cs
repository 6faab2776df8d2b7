/*
 * Contract for a module exposing a single parameterless Init method.
 */
namespace ZenviNex
{
	public interface IApplicationModule
	{
		void Init();
	}
}
