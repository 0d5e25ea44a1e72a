/// <summary>
/// Declares a recharge panel variant that adds nothing and keeps ReChargePanel_113's paged layout.
/// </summary>
public class ReChargePanel_114 : ReChargePanel_113
{
}
