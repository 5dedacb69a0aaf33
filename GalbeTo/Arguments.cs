/*
 * Defines the payloads passed with update notifications. Arguments is an empty abstract base, and
 * two kinds derive from it: ChangeArguments records a property's old value, new value and name,
 * and MessageBoxArguments carries an ApplicationMessageBoxes value and a list of names.
 * UpdatedObjectArguments does not derive from Arguments; it wraps any Arguments together with the
 * IBrivelorObject it concerns. The ChangeArguments constructors differ only in where the property
 * name comes from.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;



namespace GalbeTo
{
    public abstract class Arguments
    {
    }
    public class ChangeArguments : Arguments
    {
        public Object OldValue;
        public Object NewValue;
        public String ChangedPropertyName;
        public ChangeArguments()
        {
        }

        /// <summary>
        /// Only the descriptor's Name is kept, so a null ChangedProperty throws
        /// NullReferenceException here.
        /// </summary>
        public ChangeArguments(Object OldValue, Object NewValue, MemberDescriptor ChangedProperty)
        {
            this.OldValue = OldValue;
            this.NewValue = NewValue;
            this.ChangedPropertyName = ChangedProperty.Name;

        }
        public ChangeArguments(Object OldValue, Object NewValue, MemberInfo ChangedProperty)
        {
            this.OldValue = OldValue;
            this.NewValue = NewValue;
            this.ChangedPropertyName = ChangedProperty.Name;
        }


        public ChangeArguments(Object OldValue, Object NewValue, String ChangedPropertyName)
        {
            this.OldValue = OldValue;
            this.NewValue = NewValue;
            this.ChangedPropertyName = ChangedPropertyName;
        }


    }

    public class UpdatedObjectArguments
    {
        public IBrivelorObject UpdatedObject;
        public Arguments Arguments;

        public UpdatedObjectArguments()
        {
        }

        public UpdatedObjectArguments(IBrivelorObject updatedObject, Arguments args)
        {
            this.UpdatedObject = updatedObject;
            this.Arguments = args;
        }
        /// <summary>
        /// UpdatedObject stays null, so a consumer must allow arguments that have no object
        /// attached.
        /// </summary>
        public UpdatedObjectArguments(Arguments args)
        {
            this.Arguments = args;
        }
    }

    public class MessageBoxArguments : Arguments
    {
        private ApplicationMessageBoxes applicationMessageBoxes;
        private List<String> nameL;
        public ApplicationMessageBoxes ApplicationMessageBoxes
        {
            get { return applicationMessageBoxes; }
        }
        
        public List<String> Names
        {
            get { return nameL; }
        }


        /// <summary>
        /// The list reference is stored as given, so later changes the caller makes to it show
        /// through Names.
        /// </summary>
        public MessageBoxArguments(ApplicationMessageBoxes applicationMessageBoxes, List<String> names)
        {
            this.applicationMessageBoxes = applicationMessageBoxes;
            this.nameL = names;
        }

    }
}
