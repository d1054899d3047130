/*
 * A single parameterless Update method with no result.
 */
namespace Spine {
	public interface IUpdatable {
		void Update();
	}
}
