/*
 * Checks that I18N picks English for an en-US culture and Chinese for zh-CN. It also checks that
 * model text properties switch between the Chinese and English columns when the shared instance's
 * language changes.
 */
using System;
using System.Globalization;
using Xunit;

public class LanguageTests : TestBase
{
    [Fact]
    public void EnglishSystemsGetEnglishColumnsOthersChinese()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // I18N reads the current culture when it is built, so a new instance is made through
            // its non-public constructor after each culture change.
            var english = (I18N)Activator.CreateInstance(typeof(I18N), true);
            Assert.Equal(Locale.en, english.Language);
            Assert.Equal("en", Localization.language);
            CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
            Assert.Equal(Locale.zh, ((I18N)Activator.CreateInstance(typeof(I18N), true)).Language);
        }
        finally { CultureInfo.CurrentCulture = culture; }

        NoodleModel noodle = ModelManager.Instance.noodleModelDictionary[1001];
        FailModel tip = ModelManager.Instance.failModelDictionary[2];
        Assert.Equal("阳春面", noodle.Name);
        Assert.StartsWith("加油哟亲", tip.Note);
        // Models that are already loaded return the English column as soon as the shared language
        // changes, with no reload.
        I18N.Instance().Language = Locale.en;
        Assert.Equal("Plain Noodles", noodle.Name);
        Assert.StartsWith("Cheer Up Dude", tip.Note);
    }
}
