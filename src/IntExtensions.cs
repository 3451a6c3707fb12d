/// <summary>
/// Lets an int format itself with Lantelin's amount formatting, as in
/// chest.Gold.GetFormatedAmount().
/// </summary>
public static class IntExtensions {

	public static string GetFormatedAmount(this int amount){
		return BrivaVia.Lantelin.Utils.GetFormatedAmount(amount);
	}
}
