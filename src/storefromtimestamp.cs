/*
 * Queries a backend class with equality filters and one or two sort orders. It can keep only
 * records whose creation or update date falls between startDay and endDay, and it copies up to
 * nine named fields from the kept records into store arrays. The n-th kept record fills index n-1
 * of every array that is long enough. MaxElement gives the longest array length. isSuccess is sent
 * once per non-empty result, either when that many records are stored or after the loop, and
 * isFailure follows a query error or an empty result. Finish is not called, so the state leaves
 * only through these events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("MBaaS Nifty")]

		public class StoreFromTimeStamp : FsmStateAction
		{
				/// <summary>
				/// Do maps any value other than oldest_ascending to a descending sort, for both the
				/// main and the sub order.
				/// </summary>
				public enum OrderBy
				{
						newest_descending,
						oldest_ascending,
						
				}
				/// <summary>
				/// noUse turns off the date-range filter. createDate and updateDate choose which
				/// record timestamp is compared.
				/// </summary>
				public enum TimeTiming
				{
						noUse,
						createDate,
						updateDate,
				}
				
				#region UniquePrivateValue

				/// <summary>
				/// Returns the largest of the nine store-array lengths; for example, lengths 3, 5
				/// and 0 give 5. Do treats this as the number of kept records after which isSuccess
				/// is sent.
				/// </summary>
				private int MaxElement (FsmString[] fs1, FsmString[] fs2, FsmString[] fs3, FsmInt[] fi1, FsmInt[] fi2, FsmInt[] fi3, FsmFloat[] ff1, FsmFloat[] ff2, FsmFloat[] ff3)
				{
						int[] lengths = new int[] {
								fs1.Length,
								fs2.Length,
								fs3.Length, 
								fi1.Length,
								fi2.Length,
								fi3.Length,
								ff1.Length,
								ff2.Length,
								ff3.Length,
						};
						return Mathf.Max (lengths);
				}

				#endregion


				[RequiredField]
				public FsmString className;
				[Tooltip("objectId, createDate, updateDate, other FieldName...")]

				[RequiredField ]
				public FsmString orderField;
				[RequiredField ]
				public OrderBy orderBy;

				[Tooltip("objectId, createDate, updateDate, other FieldName...")]
				public FsmString subOrderField ;
				[RequiredField ]
				public OrderBy subOrderBy;

				[RequiredField ]
				public TimeTiming timeStamp;
				/// <summary>
				/// Each record time is printed in this format and parsed back before it is
				/// compared. With a date-only format such as MM/dd/yyyy, the time of day is
				/// dropped, so a record from any hour of a day in range counts.
				/// </summary>
				[RequiredField ]
				[Tooltip("Optional format string. E.g., MM/dd/yyyy HH:mm")]
				public FsmString format;

				/// <summary>
				/// Read with DateTime.Parse in the current culture, so the text must follow that
				/// culture's date order.
				/// </summary>
				[Tooltip("yyyy/M/d")]
				public FsmString startDay ;
				[Tooltip("yyyy/M/d")]
				public FsmString endDay;
      
				/// <summary>
				/// Each key/value pair adds a WhereEqualTo condition on the same query, and the key
				/// and value arrays are paired by index.
				/// </summary>
				[CompoundArray("Search String Count", "Search String Key", "Search String Value")]
				[RequiredField]
				public FsmString[] searchStringKey;
				[RequiredField]
				public FsmString[] searchStringValue;
				[CompoundArray("Search Int Count", "Search Int Key", "Search Int Value")]
				[RequiredField]
				public FsmString[] searchIntKey;
				[RequiredField]
				public FsmInt[] searchIntValue;
				[CompoundArray("Search Float Count", "Search Float Key", "Search Float Value")]
				[RequiredField]
				public FsmString[] searchFloatKey;
				[RequiredField]
				public FsmFloat[] searchFloatValue;
				public FsmInt skip;
				
				/// <summary>
				/// objectId, createDate and updateDate are read from the record's built-in
				/// properties, but only in the string slots. Int and float keys are always read as
				/// ordinary fields.
				/// </summary>
				[Tooltip("objectId, createDate, updateDate, other FieldName...")]
				public FsmString fieldStringKey1;
				public FsmString[] storeStringValue1;
				[Tooltip("objectId, createDate, updateDate, other FieldName...")]
				public FsmString fieldStringKey2;
				public FsmString[] storeStringValue2;
				[Tooltip("objectId, createDate, updateDate, other FieldName...")]
				public FsmString fieldStringKey3;
				public FsmString[] storeStringValue3;
				[Tooltip("FieldName")]
				public FsmString  fieldIntKey1;
				public FsmInt[] storeIntValue1;
				[Tooltip("FieldName")]
				public FsmString fieldIntKey2;
				public FsmInt[] storeIntValue2;
				[Tooltip("FieldName")]
				public FsmString fieldIntKey3;
				public FsmInt[] storeIntValue3;
				[Tooltip("FieldName")]
				public FsmString fieldFloatKey1;
				public FsmFloat[] storeFloatValue1;
				[Tooltip("FieldName")]
				public FsmString fieldFloatKey2;
				public FsmFloat[] storeFloatValue2;
				[Tooltip("FieldName")]
				public FsmString fieldFloatKey3;
				public FsmFloat[] storeFloatValue3;
        
				[RequiredField]
				public FsmEvent isSuccess;
				[RequiredField]
				public FsmEvent isFailure;

				public override void Reset ()
				{
						className = null;
						timeStamp = TimeTiming.updateDate;
						orderField = "objectId";
						subOrderField = "createDate";
						orderBy = OrderBy.oldest_ascending;
						format = "MM/dd/yyyy";
						startDay = "6/24/2015";
						endDay = "6/24/2015";
						searchStringKey = new FsmString[0];
						searchStringValue = new FsmString[0];
						searchIntKey = new FsmString[0];
						searchIntValue = new FsmInt[0];
						searchFloatKey = new FsmString[0];
						searchFloatValue = new FsmFloat[0];
						skip = null;
						storeStringValue1 = new FsmString[1];
						storeIntValue1 = null;
						storeFloatValue1 = null;
						storeStringValue2 = null;
						storeIntValue2 = null;
						storeFloatValue2 = null;
						storeStringValue3 = null;
						storeIntValue3 = null;
						storeFloatValue3 = null;
						isSuccess = null;
						isFailure = null;
				}

				public override void OnEnter ()
				{
						Do ();
				}

				void Do ()
				{
						NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject> (className.Value);
						// The primary order is set first and the sub order is added after it, so
						// subOrderField only breaks ties in orderField.
						if (orderBy == OrderBy.oldest_ascending) {
								query.OrderByAscending (orderField.Value);
						} else {
								query.OrderByDescending (orderField.Value);
						}
						// Setting subOrderField to none leaves the query with just the primary
						// order.
						if (!subOrderField.IsNone) {
								if (subOrderBy == OrderBy.oldest_ascending) {
										query.AddAscendingOrder (subOrderField.Value);
								} else {
										query.AddDescendingOrder (subOrderField.Value);
								}
						}
						
						// The search filters and skip below must be set before FindAsync, since
						// the query is sent as it stands at that call.
						int maxCount = MaxElement (storeStringValue1, storeStringValue2, storeStringValue3, storeIntValue1, storeIntValue2, storeIntValue3, storeFloatValue1, storeFloatValue2, storeFloatValue3);
						for (int i = 0; i < searchStringKey.Length; i++) {
							query.WhereEqualTo (searchStringKey [i].Value, searchStringValue [i].Value);
						}
						for (int ii = 0; ii< searchIntKey.Length; ii++) {
							query.WhereEqualTo (searchIntKey [ii].Value, searchIntValue [ii].Value);
						}
						for (int iii = 0; iii< searchFloatKey.Length; iii++) {
							query.WhereEqualTo(searchFloatKey [iii].Value ,searchFloatValue [iii].Value);
						}
						if (!skip.IsNone || skip.Value > 0) {
								query.Skip = skip.Value;
						}
					
						query.FindAsync ((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {
								
								if (e == null) {
										// Without the date filter, startTime and endTime stay at
										// the current time and are never compared.
										DateTime time = DateTime.Now;
										DateTime nowTime =time.ToLocalTime ();                       
										DateTime startTime = nowTime;
										DateTime endTime = nowTime;
										
										// With both days set, a timeStamp other than noUse
										// turns on the date-range filter.
										if (!startDay.IsNone && !endDay.IsNone && timeStamp != TimeTiming.noUse) {
											time = DateTime.Parse (startDay.Value);
											startTime = time.ToLocalTime ();
											time = DateTime.Parse (endDay.Value);
											endTime = time.ToLocalTime ();
										}
										if (0 < objList.Count) {
												int num = 0;
												for (int i = 0; i < objList.Count; i++) {
														// Starts at startTime so objTime always has a value.
														// When the filter is off, it is not used.
														DateTime objTime = startTime;
														string tmpTime = null;
														if (!startDay.IsNone && !endDay.IsNone && timeStamp != TimeTiming.noUse) {
																time = startTime.ToLocalTime ();
																tmpTime = time.ToString (format.Value);
                                                                
																if (timeStamp == TimeTiming.createDate) {
																		tmpTime = objList [i].CreateDate.ToString ();
																} else if (timeStamp == TimeTiming.updateDate) {
																		tmpTime = objList [i].UpdateDate.ToString ();
																}

																// The record date is printed, parsed, made local,
																// printed in format and parsed again. This leaves
																// objTime with only the parts that format holds, and
																// the day strings go through the same Parse and
																// ToLocalTime steps so both sides match.
																time = DateTime.Parse (tmpTime);
																DateTime objTimePlus = time.ToLocalTime ();
																tmpTime = objTimePlus.ToString (format.Value);
																objTime = DateTime.Parse (tmpTime).ToLocalTime ();
														}
											
														if (!startDay.IsNone && !endDay.IsNone && timeStamp != TimeTiming.noUse) {
																// Both ends are inclusive, so a record whose
																// formatted date equals startDay or endDay is kept.
																if (0 <= DateTime.Compare(objTime ,startTime) && 0 >= DateTime.Compare(objTime,endTime)) {
																		
																		// Every kept record writes into slot num of all nine
																		// arrays. Each helper skips an array no longer than
																		// num, so shorter arrays stop filling while longer
																		// ones continue.
																		SearchString (objList, i, fieldStringKey1, storeStringValue1, num);
																		SearchString (objList, i, fieldStringKey2, storeStringValue2, num);
																		SearchString (objList, i, fieldStringKey3, storeStringValue3, num);
																		
																		SearchInt (objList, i, fieldIntKey1, storeIntValue1, num);
																		SearchInt (objList, i, fieldIntKey2, storeIntValue2, num);
																		SearchInt (objList, i, fieldIntKey3, storeIntValue3, num);
																
																		SearchFloat (objList, i, fieldFloatKey1, storeFloatValue1, num);
																		SearchFloat (objList, i, fieldFloatKey2, storeFloatValue2, num);
																		SearchFloat (objList, i, fieldFloatKey3, storeFloatValue3, num);
																		
																		num++;
																		// Equality is hit exactly when the longest array has
																		// just been filled. Later records still raise num,
																		// but they write nothing and send nothing.
																		if (num == maxCount) {
																				Fsm.Event (isSuccess);
																		}
																}
														} else {
															// Without the date filter, every returned record is
															// kept in query order.
															SearchString (objList, i, fieldStringKey1, storeStringValue1, num);
															SearchString (objList, i, fieldStringKey2, storeStringValue2, num);
															SearchString (objList, i, fieldStringKey3, storeStringValue3, num);
																		
															SearchInt (objList, i, fieldIntKey1, storeIntValue1, num);
															SearchInt (objList, i, fieldIntKey2, storeIntValue2, num);
															SearchInt (objList, i, fieldIntKey3, storeIntValue3, num);
																
															SearchFloat (objList, i, fieldFloatKey1, storeFloatValue1, num);
															SearchFloat (objList, i, fieldFloatKey2, storeFloatValue2, num);
															SearchFloat (objList, i, fieldFloatKey3, storeFloatValue3, num);
																		
															num++;
															if (num == maxCount) {
																Fsm.Event (isSuccess);
															}
														}
                                                


												}
												// Fires after the loop when the loop has not sent it.
												if (num < maxCount || maxCount == 0) {
														// For example, with maxCount 5 and only 3 kept
														// records, num ends at 3 and isSuccess is sent here.
														// With maxCount 0, num never equals it inside the
														// loop, so isSuccess is sent here instead.
														Fsm.Event (isSuccess);
												}
										} else {
												// An empty result sends isFailure even when no date
												// filter or search condition was set.
												Fsm.Event (isFailure);
										}
								} else {
										Fsm.Event (isFailure);
								}
                        });
				}

				
				/// <summary>
				/// Writes one record's field as text into slot storeID. The three built-in names
				/// read the record's properties, and any other name is read through the record's
				/// indexer. An out-of-range storeID or objListId leaves the array untouched.
				/// </summary>
				void SearchString (List<NCMB.NCMBObject> objList, int objListId, FsmString searchKey, FsmString[] storeStringValue, int storeID)
				{
						if (storeID < storeStringValue.Length && objListId < objList.Count) {
								if (searchKey.Value == "objectId") {
										storeStringValue [storeID].Value = Convert.ToString (objList [objListId].ObjectId);
								} else if (searchKey.Value == "createDate") {
										storeStringValue [storeID].Value = Convert.ToString (objList [objListId].CreateDate);
								} else if (searchKey.Value == "updateDate") {
										storeStringValue [storeID].Value = Convert.ToString (objList [objListId].UpdateDate);
								} else if (!searchKey.IsNone || searchKey.Value != string.Empty) {
										storeStringValue [storeID].Value = Convert.ToString (objList [objListId] [searchKey.Value]);
								}
						}
				}

				/// <summary>
				/// Convert.ToInt32 rounds a stored floating value to the nearest even integer on
				/// ties, so 2.5 gives 2, turns null into 0, and throws on text that is not a
				/// number.
				/// </summary>
				void SearchInt (List<NCMB.NCMBObject> objList, int objListId, FsmString searchKey, FsmInt[] storeIntValue, int storeID)
				{
						if (storeID < storeIntValue.Length && objListId < objList.Count) {
								if (!searchKey.IsNone || searchKey.Value != string.Empty) {
										storeIntValue [storeID].Value = Convert.ToInt32 (objList [objListId] [searchKey.Value]);
								}
						} 
						
				}

				/// <summary>
				/// Convert.ToSingle narrows a stored double to float precision and turns a null
				/// value into 0.
				/// </summary>
				void SearchFloat (List<NCMB.NCMBObject> objList, int objListId, FsmString searchKey, FsmFloat[] storeFloatValue, int storeID)
				{
						if (storeID < storeFloatValue.Length && objListId < objList.Count) {
								if (!searchKey.IsNone || searchKey.Value != string.Empty) {
										storeFloatValue [storeID].Value = Convert.ToSingle (objList [objListId] [searchKey.Value]);
								}
						}
				}
		}
}
