using System;
namespace FENVETOR._0
{
    /// <summary>
    /// This carries only cmd, which stays null when the payload leaves it out.
    /// </summary>
    class ScheduleDto
    {
        public String cmd { get; set; }
    }
}
