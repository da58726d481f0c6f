using System.ComponentModel.DataAnnotations;

namespace LORRIVEX.Framework.Scheduler.Entities
{
    /// <summary>
    /// How a scheduler definition recurs.
    /// </summary>
    public enum SchedulerDefinitionIntervalTypes
    {
        [Display(Name = "Every few days")]
        Days,
        [Display(Name = "Weekly")]
        WeeklyAt,
        [Display(Name = "Every few hours")]
        HourInterval,
        [Display(Name = "Monthly")]
        MonthlyAt,
        [Display(Name = "Once")]
        SpecialDay
    }
}
