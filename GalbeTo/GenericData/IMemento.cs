/*
 * Declares a contract to set and get an untyped state object, plus an Action string.
 */
using System;

namespace GalbeTo.GenericData {
    public interface IMemento {
        void SetState(object ob);
        object GetState();
        string Action { get; set;}
    }
}
