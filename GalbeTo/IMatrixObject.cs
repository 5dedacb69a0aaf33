/*
 * Extends tree objects with a matrix of input and output button presses fetched by index, settable
 * counts, a single-command mode and a build order, plus move, remove and clear operations.
 */
using System;
using System.Collections;

namespace GalbeTo
{
	/// <summary>
	/// Summary description for IMatrixObject.
	/// </summary>
	public interface IMatrixObject : IBrivelorObject
	{
		IBrivelorObject GetInputButtonPress(int index);
        IBrivelorObject GetOutputButtonPress(int index);
		int InputCountSingleCommand { get; }
		int InputCount { get; set; }
		int OutputCount { get; set; }
		BuildOrder CommandBuildOrder { get; set; }
		bool SingleCommand { get; set; }
		void Move(IBrivelorObject ielanObject, int intFromIndex, int intToIndex);
		void RemoveButtonPress(IBrivelorObject ielanObject);
		void ClearPuts();
        void ClearInputs();
        void ClearOutputs();
        ArrayList GetVCOTypes(Type type);
        /// <summary>
        /// Because GetEnumerator is declared here, a variable of this interface type works directly
        /// in foreach.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Redeclares the inherited Descriptor; one public property in an implementor satisfies
		/// both.
		/// </summary>
		DescriptorID Descriptor { get; set; }
	}
}
