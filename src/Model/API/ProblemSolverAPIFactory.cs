using System;
using System.Configuration;
using System.IO;
using Stubs;

namespace Ralvirix.ShowYou.Model.API
{
    public class ProblemSolverAPIFactory
    {
        /// <summary>
        /// The setting "PrintSystem" names the print system's file; a relative path is taken beside
        /// the program.
        /// </summary>
        public ProblemSolverAPI CreateProblemSolver()
        {
            var path = ConfigurationManager.AppSettings["PrintSystem"] ?? "printers.xml";
            return new ProblemSolverAPI(new PrintSystem(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path)));
        }
    }
}
