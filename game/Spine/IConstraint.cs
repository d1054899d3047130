/*
 * Updatable object that also exposes an integer Order alongside Update.
 */
namespace Spine {
	public interface IConstraint : IUpdatable {
		int Order { get; }
	}
}
