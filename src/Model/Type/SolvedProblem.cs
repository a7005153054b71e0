namespace Ralvirix.ShowYou.Model.Type
{
    /// <summary>
    /// A problem that a later diagnosis no longer found, with what was changed to solve it.
    /// </summary>
    public class SolvedProblem
    {
        public SolvedProblem(string description, string changes)
        {
            Description = description;
            Changes = changes;
        }

        public string Description { get; }

        public string Changes { get; }
    }
}
