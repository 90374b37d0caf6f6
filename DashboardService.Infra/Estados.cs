/*
 * Numbers the 27 Brazilian federative units from 1 to 27, in alphabetical order of their
 * abbreviations.
 */
namespace DashboardService.Infra
{
    /// <summary>
    /// Values start at 1, so default(Estados), which is 0, matches no member.
    /// </summary>
    public enum Estados
    {
        AC = 1,
        AL = 2,
        AM = 3,
        AP = 4,
        BA = 5,
        CE = 6,
        DF = 7,
        ES = 8,
        GO = 9,
        MA = 10,
        MG = 11,
        MS = 12,
        MT = 13,
        PA = 14,
        PB = 15,
        PE = 16,
        PI = 17,
        PR = 18,
        RJ = 19,
        RN = 20,
        RO = 21,
        RR = 22,
        RS = 23,
        SC = 24,
        SE = 25,
        SP = 26,
        TO = 27
    }
}
