/*
 * Writes string, int and float fields into a backend class. It either overwrites every record
 * whose searchKey field equals searchValue or creates a new record. OnEnter picks the path: a none
 * or empty search pair goes straight to DoNewSave, and otherwise Do queries first and falls back
 * to DoNewSave when nothing matches. Finish is called right after the request starts, so the state
 * does not wait for the asynchronous query or save, and no success or failure event is sent.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("MBaaS Nifty")]

	public class Save : FsmStateAction
	{

		[RequiredField]
		public FsmString className;
		[Tooltip("objectId, createDate, updateDate, other FieldName...")]
		public FsmString searchKey;
		public FsmString searchValue;

		[CompoundArray("String Count", "String Key", "String Value")]
		public FsmString[] stringKey;
		public FsmString[] stringValue;
		[CompoundArray("Int Count", "Int Key", "Int Value")]
		public FsmString[] intKey;
		public FsmInt[] intValue;
		[CompoundArray("Float Count", "Float Key", "Float Value")]
		public FsmString[] floatKey;
		public FsmFloat[] floatValue;


		public override void Reset ()
		{
				className = null;
				// Defaults the search field to the record id, so filling in only searchValue
				// targets the record with that id.
				searchKey = "objectId";
				searchValue = null;
				stringKey = null;
				stringValue =  null;
				intKey = null;
				intValue = null;
				floatKey = null;
				floatValue = null;
        }

		public override void OnEnter ()
		{
      
				if (searchKey.IsNone || searchValue.IsNone || searchKey.Value == string.Empty || searchValue.Value == string.Empty) {
						DoNewSave ();
				} else {
						Do ();
				}
				Finish ();
		}

		void Do ()
		{
				NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject> (className.Value);
				query.WhereEqualTo (searchKey.Value, searchValue.Value);

				query.FindAsync ((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {
					if (e == null) {
						if (objList.Count != 0) {
							for (int j = 0; j < objList.Count; j++) {
								for (int i = 0; i < stringKey.Length; i++) {
									objList [j] [stringKey [i].Value] = stringValue [i].Value;
								}
								for (int k = 0; k < intKey.Length; k++) {
									objList [j] [intKey [k].Value] = intValue [k].Value;
								}
								for (int t = 0; t < floatKey.Length; t++) {
									objList [j] [floatKey [t].Value] = floatValue [t].Value;
								}
								// Each key at index i takes the value at index i of its paired
								// array, and a record is saved only when at least one key array
								// has entries.
								if (stringKey.Length > 0 || intKey.Length > 0 || floatKey.Length > 0) {
									objList [j].SaveAsync ();
								}
							}

							Debug.Log ("Overwrite Record!!");
						} else {
							DoNewSave ();
						}
                    }
				});

        }

		void DoNewSave ()
		{
			NCMB.NCMBObject obj = new NCMB.NCMBObject (className.Value);
			for (int i = 0; i < stringKey.Length; i++) {
				obj [stringKey [i].Value] = stringValue [i].Value;
			}
			for (int k = 0; k < intKey.Length; k++) {
				obj [intKey [k].Value] = intValue [k].Value;
			}
			for (int t = 0; t < floatKey.Length; t++) {
				obj [floatKey [t].Value] = floatValue [t].Value;
			}
			if (stringKey.Length > 0 || intKey.Length > 0 || floatKey.Length > 0) {
				obj.SaveAsync ();
				Debug.Log ("save new Record!!");
			}
		}


	}
}
