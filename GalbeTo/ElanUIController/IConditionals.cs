/*
 * Declares a contract with one parameterless, value-less CreateConditional operation.
 */
using System.Data.OleDb;

namespace ElanUIController {
    public interface IConditionals {
        void CreateConditional();
    }
}
