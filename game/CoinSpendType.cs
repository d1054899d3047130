/// <summary>
/// Three implicit values 0 to 2, with COIN_FUEL at 0 and therefore the default.
/// </summary>
public enum CoinSpendType{
	COIN_FUEL,
	COIN_LIFE,
	COIN_TST
}
