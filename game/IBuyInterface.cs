/// <summary>
/// Single-method contract, onBuyElement, with no arguments and no result.
/// </summary>
public interface IBuyInterface
{
	void onBuyElement();
}
