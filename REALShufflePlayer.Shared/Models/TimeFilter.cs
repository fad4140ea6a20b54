namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// How recent a song must be (by Date); the values follow MainViewModel.TimeFilters.
    /// </summary>
    public enum TimeFilter
    {
        None = 0,
        OneDay,
        ThreeDays,
        OneWeek,
        TwoWeeks,
        OneMonth,
        OneQuarter,
        HalfYear,
        OneYear,
        OneAndHalfYears,
        TwoYears,
        TwoAndHalfYears,
        ThreeYears,
        ThreeAndHalfYears,
        FourYears,
        FourAndHalfYears,
        FiveYears,
        Decade
    }
}
