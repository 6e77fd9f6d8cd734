/*
 * Checks the refusal of malformed licence codes and what the unregistered trial edition allows.
 * TryParse reports why it refused and leaves the decoded code null. The trial tests expect the
 * process to run with no registration, so gated settings are refused, counts stop at the trial
 * limit, and date views must stay near today.
 */
using System;
using Xunit;

public class LicenceTests
{
    [Theory]
    [InlineData(null, TokenKind.Empty)]
    [InlineData("", TokenKind.Empty)]
    [InlineData("123456-ABCDEF-789GHI", TokenKind.TooShort)]
    [InlineData("123456-ABCDEF-789GHI-abcdef-ghijkl", TokenKind.Invalid)]
    [InlineData("123456-ABCDEF-789GHI-ZXYTER-QWSL09", TokenKind.Invalid)]
    public void TryParseRefusesMalformedCodes(string code, TokenKind expected)
    {
        // Every case fails, and the reason tells an absent code, one with too few groups, and a
        // badly formed full-length code apart.
        Assert.False(DecodedCode.TryParse(code, out TokenKind reason, out DecodedCode decoded));
        Assert.Equal(expected, reason);
        Assert.Null(decoded);
    }

    [Fact]
    public void TrialEditionIsRefusedAGatedFeature()
    {
        Assert.Equal(EditionTier.Trial, ActiveEdition.Tier);
        Assert.False(ActiveEdition.Current.IsRegistered);
        // The tier setting is refused to the trial edition, while the threshold setting is
        // allowed.
        Assert.False(Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.TierSetting, Priority.Low, default(AccessOptions), null)));
        Assert.True(Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.ThresholdSetting, Priority.Low, default(AccessOptions), null)));
    }

    [Fact]
    public void TrialEditionCountsUpToItsLimit()
    {
        ComparableSetting<int> setting = ProductCatalog.ProductDefinitions.IntervalSetting;
        // The limit is read from the akak field of the guard that the checker gives for the
        // setting.
        int limit = AccessChecker.ofm(setting).akak;
        Assert.True(AccessChecker.CheckValue(setting, limit, out _, Priority.Low));
        // One over the limit is refused, and the guard handed back carries the same limit.
        Assert.False(AccessChecker.CheckValue(setting, limit + 1, out Guard<int> guard, Priority.Low));
        Assert.Equal(limit, guard.akak);
    }

    [Fact]
    public void TrialEditionKeepsViewsNearToday()
    {
        DateTimeRange near = new DateTimeRange(DateTime.Today, DateTime.Today.AddDays(7));
        DateTimeRange far = new DateTimeRange(DateTime.Today.AddYears(2), DateTime.Today.AddYears(2).AddDays(7));
        // A week starting today passes; the same week two years ahead is refused.
        Assert.True(ProductCatalog.ProductDefinitions.TryRenew(near, out _, Priority.None));
        Assert.False(ProductCatalog.ProductDefinitions.TryRenew(far, out _, Priority.None));
    }
}
