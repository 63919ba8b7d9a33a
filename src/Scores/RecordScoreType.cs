/*
 * Two record-score fields with implicit values, initials as 0 and score as 1.
 */
namespace Garsara.Scores
{
    public enum RecordScoreType
    {
        initials,
        score
    }
}
