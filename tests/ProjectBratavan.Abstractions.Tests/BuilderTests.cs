/*
 * Checks item arithmetic and how the order builder groups charges, copies lists and runs its
 * services in both sync and async form. One Services object plays all four services, and its sync
 * methods unwrap its already completed async ones, so both build forms must give the same order.
 * NewOrder supplies the shared fixture and AssertOrder the expectations both forms must meet.
 */
using ProjectBratavan.Abstractions.Builders;
using ProjectBratavan.Abstractions.Models;
using ProjectBratavan.Abstractions.Services;
using Xunit;

namespace ProjectBratavan.Abstractions.Tests;

/// <summary>
/// The item and order builders' jobs, and the rules that Build and BuildAsync follow.
/// </summary>
public class BuilderTests
{
    private record Charge(string Currency, decimal Amount, string Description) : ICharge;

    // Totals are subtotals + 1, the number is the party's name and item count; with onlyAsync, sync forms throw.
    private class Services(bool onlyAsync = false, bool chargesValid = true, bool orderValid = true)
        : IOrderTotalCalculator, IOrderChargesValidator, IOrderNumberGenerator, IOrderValidator
    {
        /// <summary>
        /// With onlyAsync every sync form throws NotSupportedException; otherwise the task is
        /// already complete, so Result does not block.
        /// </summary>
        private T Sync<T>(Task<T> task) => onlyAsync ? throw new NotSupportedException() : task.Result;

        public IDictionary<string, decimal> Calculate(IOrder o) => Sync(CalculateAsync(o));

        /// <summary>
        /// Ignores the charges: EUR 6 becomes 7 and USD 10 becomes 11.
        /// </summary>
        public Task<IDictionary<string, decimal>> CalculateAsync(IOrder o) =>
            Task.FromResult<IDictionary<string, decimal>>(o.SubtotalPerCurrency.ToDictionary(s => s.Key, s => s.Value + 1));

        public bool Validate(IOrder o) => Sync(ValidateAsync(o));

        public Task<bool> ValidateAsync(IOrder o) => Task.FromResult(chargesValid);

        public string Generate<TOrder>(TOrder o) where TOrder : IOrder => Sync(GenerateAsync(o));

        /// <summary>
        /// Party Ann with three items gives Ann-3.
        /// </summary>
        public Task<string> GenerateAsync<TOrder>(TOrder o) where TOrder : IOrder =>
            Task.FromResult($"{o.Party.Name}-{o.Items.Count}");

        public bool IsValid(IOrder o) => Sync(IsValidAsync(o));

        public Task<bool> IsValidAsync(IOrder o) => Task.FromResult(orderValid);
    }

    /// <summary>
    /// No number is set, so the generator runs. The voucher is added first, yet it comes last in
    /// Charges, after the additive ones.
    /// </summary>
    private static IOrderBuilder NewOrder(Services services) => new OrderBuilder()
        .HasItem(new ItemBuilder().Quantity(2).PricedAt(1.5m).Currency("EUR").Build())
        .HasItem(b => b.Quantity(1).PricedAt(10).Currency("USD"))
        .HasItem(b => b.Quantity(3).PricedAt(1).Currency("EUR"))
        .Party(p => p.WithId("p1").WithName("Ann"))
        .WithSubtractiveCharge(new Charge("EUR", 2, "voucher"))
        .WithAdditiveCharge(new Charge("EUR", 5, "shipping"))
        .WithAdditiveCharge(new Charge("USD", 1, "fee"))
        .WithAdditiveCharge(new Charge("EUR", 1, "wrap"))
        .CalculateTotalWith(services).GenerateNumberWith(services)
        .ValidateChargesWith(services).ValidateWith(services);

    /// <summary>
    /// Formats currency:descriptions pairs joined by semicolons, in the dictionary's enumeration
    /// order.
    /// </summary>
    private static string Describe(IReadOnlyDictionary<string, ICharge[]> charges) =>
        string.Join(";", charges.Select(p => p.Key + ":" + string.Join(",", p.Value.Select(c => c.Description))));

    private static void AssertOrder(IOrder order)
    {
        Assert.Equal([3m, 10m, 3m], order.Items.Select(i => i.Total));
        Assert.Equal(("p1", "Ann"), (order.Party.Id, order.Party.Name));
        Assert.Equal("EUR:shipping,wrap;USD:fee", Describe(order.AdditiveChargesPerCurrency));
        Assert.Equal("EUR:voucher", Describe(order.SubtractiveChargesPerCurrency));
        Assert.Equal(["shipping", "fee", "wrap", "voucher"], order.Charges.Select(c => c.Description));
        Assert.Equal(new Dictionary<string, decimal> { ["EUR"] = 6, ["USD"] = 10 }, order.SubtotalPerCurrency);
        // These come from the calculator, not from subtotal plus charges: EUR 7 is 6 + 1, not 6 +
        // 6 - 2 = 10.
        Assert.Equal(new Dictionary<string, decimal> { ["EUR"] = 7, ["USD"] = 11 }, order.TotalPerCurrency);
        Assert.Equal("Ann-3", order.Number);
    }

    [Fact]
    public void ItemTotalsTakeDiscountsTaxAndGivenQuantity()
    {
        var item = new ItemBuilder().Quantity(4).PricedAt(25).Currency("EUR")
            .WithPercentageDiscount(10).WithAbsoluteDiscount(5).Taxed(3).GivenQuantity(1).Build();

        // Subtotal 4 times 25 = 100; total quantity 4 + 1 given = 5; total 100 - 10 - 5 + 3 = 88.
        Assert.Equal((100m, 5m, 88m), (item.Subtotal, item.TotalQuantity, item.Total));
    }

    [Fact]
    public void BuildMakesTheOrderThroughItsServices() => AssertOrder(NewOrder(new Services()).Build());

    /// <summary>
    /// Passing shows BuildAsync never calls a sync form, since any of them would throw
    /// NotSupportedException.
    /// </summary>
    [Fact]
    public async Task BuildAsyncUsesOnlyTheAsyncForms() =>
        AssertOrder(await NewOrder(new Services(onlyAsync: true)).BuildAsync());

    [Fact]
    public void SetNumberWinsAndNoCalculatorLeavesTotalsEmpty()
    {
        // Numbered after the fixture wins over the generator, and the null calculator leaves the
        // default empty totals.
        var order = NewOrder(new Services()).Numbered("A-7").CalculateTotalWith(null).Build();

        Assert.Equal("A-7", order.Number);
        Assert.Empty(order.TotalPerCurrency);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public async Task RefusingValidatorMakesBuildThrow(bool chargesValid, bool orderValid)
    {
        var builder = NewOrder(new Services(chargesValid: chargesValid, orderValid: orderValid));

        // The same builder serves both calls because building leaves it unchanged.
        Assert.Throws<InvalidOperationException>(() => builder.Build());
        await Assert.ThrowsAsync<InvalidOperationException>(builder.BuildAsync);
    }
}
