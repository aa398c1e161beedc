/*
 * Exercises three things: the trial service together with the registry profile, the start dialog's
 * Try button, and ffmpeg conversion. These tests need the service reachable, registry access and
 * ffmpeg on the path.
 */
using System.Windows.Forms;
using QuaviNor;
using QuaviNor.Data;
using QuaviNor.Reg;
using QuaviNor.Reg.Trial;
using Xunit;

public class Tests
{
    [Fact]
    public void TrialIdIsKeptAndCounted()
    {
        Trial trial = new Trial();
        Profile profile = new Profile("QuaviNorTests", 1, 0);
        profile.RestoreProfile();
        profile.WriteProfileString("trialid", trial.t1("QuaviNor"));
        profile.StoreProfile();
        // A fresh instance re-opens the key, so the id read back comes from the registry, not from
        // memory.
        profile = new Profile("QuaviNorTests", 1, 0);
        profile.RestoreProfile();
        string trialid = profile.GetProfileString("trialid");
        // An absent value yields the null default.
        Assert.Null(profile.GetProfileString("s4"));
        trial.t2(trialid);
        // After one t2 call, the service is expected to report one run for this id.
        Assert.Contains(trialid + ", runs: 1", trial.t3(trialid));
        // The literal text rather than the stored id is expected to make the call fail.
        Assert.ThrowsAny<System.Exception>(() => trial.t2("trialid"));
    }

    [Fact]
    public void TryClosesTheDialogWithOK()
    {
        Profile profile = null;
        FormStart formStart = new FormStart(ref profile);
        // Clicking the accept button sets DialogResult to OK, which ShowDialog then returns.
        formStart.Shown += delegate { formStart.AcceptButton.PerformClick(); formStart.Close(); };
        Assert.Equal(DialogResult.OK, formStart.ShowDialog());
    }

    [Fact]
    public void ConvertsAudio()
    {
        // The source path is resolved from the test's working directory.
        Assert.True(FormConversion.ConvertAudio("../../../sound.wav", "sound.mp3"));
        // ffmpeg exits nonzero for a missing input, so false is expected.
        Assert.False(FormConversion.ConvertAudio("missing.wav", "sound.mp3"));
    }
}
