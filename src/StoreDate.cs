/*
 * Looks up records of className whose searchKey field equals searchValue, and copies each listed
 * key's field as text into the value variable at the same index. isSuccess follows a query that
 * found at least one record, and isFailure follows an error or an empty result. Finish is never
 * called, so only these events move the state on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("MBaaS Nifty")]

	public class StoreDate : FsmStateAction
	{

		[RequiredField]
		public FsmString className;
		[RequiredField]
		public FsmString searchKey;
		[RequiredField]
		public FsmString searchValue;
		[RequiredField]
		[CompoundArray("Count", "search Key", "Store Value")]
		public FsmString[] key;
		public FsmString[] value;
		[RequiredField]
		public FsmEvent isSuccess;
		[RequiredField]
		public FsmEvent isFailure;

		public override void Reset ()
		{
					
			className = null;
			searchKey = null;
			searchValue = null;
			key = new FsmString[1];
			value = new FsmString[1];
			isFailure = null;
		}

		public override void OnEnter ()
		{
			Do ();
		}

		void Do ()
		{
			NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject> (className.Value);
			query.WhereEqualTo (searchKey.Value, searchValue.Value);

			query.FindAsync ((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {
				if (e == null) {
					if (objList.Count != 0) {
						for (int j = 0; j < objList.Count; j++) {
							// When several records match, later ones overwrite earlier ones, so
							// each value keeps the last matching record that has that key.
							for (int i = 0; i < key.Length; i++) {
								if(objList[j].ContainsKey(key[i].Value)){
									value[i].Value = Convert.ToString(objList[j][key[i].Value]);

								}
							}
						}
						Fsm.Event(isSuccess);
					} else {
						Fsm.Event(isFailure);
					}
				} else {
					Fsm.Event(isFailure);
				}
            });
        }




	}
}
