using System.Collections.Generic;
using Xunit;

// The engine stand-in keeps one scene and one player loop, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RandomTests
{
    [Fact]
    public void RangeAndValueReportWhatTheyReturn()
    {
        var heard = new List<float>();
        System.Action<float, string> listener = (value, trace) => heard.Add(value);
        Random.OnNext += listener;
        Random.seed = 3;
        int die = Random.Range(1, 7);
        float range = Random.Range(2f, 4f);
        float value = Random.value;
        Random.OnNext -= listener;

        Assert.Equal(new[] { die, range, value }, heard);
        Assert.InRange(die, 1, 6);
        Assert.InRange(range, 2f, 4f);
        Assert.Equal(3, Random.seed);
    }
}
