/*
 * Declares SQL_MODE, five modes in which NON is the default zero value.
 */
using UnityEngine; 
using System; // Exception
using System.Collections.Generic; // List
using System.Threading; // thread



public enum SQL_MODE {NON, SEARCH, UPDATE, INSERT, RANKING};
