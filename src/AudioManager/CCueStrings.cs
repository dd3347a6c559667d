/*
 * Holds a fixed table of sound names as private string fields, one for each mix of note letter A
 * to G, shape (open, power chord, single string, scale), tone (clean or distorted) and palm-mute
 * or not. That gives 112 names in blocks of sixteen per note. Every value follows Note_Shape_Tone
 * with an optional _Palmmute suffix, and each field name abbreviates its value.
 */
namespace GuitarGodsV1._0.AudioManager
{
    /// <summary>
    /// Names of the cues (sounds) that we have in our audio system.
    /// </summary>
    class CCueStrings
    {
        #region Chord Strings
        /// <summary>
        /// Field names compress the value: note letter, shape code, C or D for clean or distorted,
        /// and a trailing P for the palm-muted variant; AOCP is A, Open, Clean, palm-muted.
        /// </summary>
        string AOC = "A_Open_Clean";
        string AOCP = "A_Open_Clean_Palmmute";
        string AOD = "A_Open_Distorted";
        string AODP = "A_Open_Distorted_Palmmute";

        /// <summary>
        /// Powerchord uses the shape code P, so a P right after the note letter means the shape
        /// while a final P means palm-mute; APCP has both.
        /// </summary>
        string APC = "A_Powerchord_Clean";
        string APCP = "A_Powerchord_Clean_Palmmute";
        string APD = "A_Powerchord_Distorted";
        string APDP = "A_Powerchord_Distorted_Palmmute";

        /// <summary>
        /// Singlestring and Scale both begin with S, so their codes take a second letter, Si and
        /// Sc, which keeps names such as ASiC and AScC distinct.
        /// </summary>
        string ASiC = "A_Singlestring_Clean";
        string ASiCP = "A_Singlestring_Clean_Palmmute";
        string ASiD = "A_Singlestring_Distorted";
        string ASiDP = "A_Singlestring_Distorted_Palmmute";

        /// <summary>
        /// Each note block repeats the same sixteen-entry order: Open, Powerchord, Singlestring,
        /// Scale, each as clean, clean palm-muted, distorted and distorted palm-muted. A new
        /// variant has to go into all seven blocks to keep the table uniform.
        /// </summary>
        string AScC = "A_Scale_Clean";
        string AScCP = "A_Scale_Clean_Palmmute";
        string AScD = "A_Scale_Distorted";
        string AScDP = "A_Scale_Distorted_Palmmute";

        /// <summary>
        /// The B block mirrors A exactly; only the leading letter of both field name and value
        /// changes.
        /// </summary>
        string BOC = "B_Open_Clean";
        string BOCP = "B_Open_Clean_Palmmute";
        string BOD = "B_Open_Distorted";
        string BODP = "B_Open_Distorted_Palmmute";

        string BPC = "B_Powerchord_Clean";
        string BPCP = "B_Powerchord_Clean_Palmmute";
        string BPD = "B_Powerchord_Distorted";
        string BPDP = "B_Powerchord_Distorted_Palmmute";

        string BSiC = "B_Singlestring_Clean";
        string BSiCP = "B_Singlestring_Clean_Palmmute";
        string BSiD = "B_Singlestring_Distorted";
        string BSiDP = "B_Singlestring_Distorted_Palmmute";

        string BScC = "B_Scale_Clean";
        string BScCP = "B_Scale_Clean_Palmmute";
        string BScD = "B_Scale_Distorted";
        string BScDP = "B_Scale_Distorted_Palmmute";

        string COC = "C_Open_Clean";
        string COCP = "C_Open_Clean_Palmmute";
        string COD = "C_Open_Distorted";
        string CODP = "C_Open_Distorted_Palmmute";

        string CPC = "C_Powerchord_Clean";
        string CPCP = "C_Powerchord_Clean_Palmmute";
        string CPD = "C_Powerchord_Distorted";
        string CPDP = "C_Powerchord_Distorted_Palmmute";

        string CSiC = "C_Singlestring_Clean";
        string CSiCP = "C_Singlestring_Clean_Palmmute";
        string CSiD = "C_Singlestring_Distorted";
        string CSiDP = "C_Singlestring_Distorted_Palmmute";

        string CScC = "C_Scale_Clean";
        string CScCP = "C_Scale_Clean_Palmmute";
        string CScD = "C_Scale_Distorted";
        string CScDP = "C_Scale_Distorted_Palmmute";

        /// <summary>
        /// Palmmute is written as one word, capitalised only at its start, in all 56 palm-muted
        /// values.
        /// </summary>
        string DOC = "D_Open_Clean";
        string DOCP = "D_Open_Clean_Palmmute";
        string DOD = "D_Open_Distorted";
        string DODP = "D_Open_Distorted_Palmmute";

        string DPC = "D_Powerchord_Clean";
        string DPCP = "D_Powerchord_Clean_Palmmute";
        string DPD = "D_Powerchord_Distorted";
        string DPDP = "D_Powerchord_Distorted_Palmmute";

        string DSiC = "D_Singlestring_Clean";
        string DSiCP = "D_Singlestring_Clean_Palmmute";
        string DSiD = "D_Singlestring_Distorted";
        string DSiDP = "D_Singlestring_Distorted_Palmmute";

        string DScC = "D_Scale_Clean";
        string DScCP = "D_Scale_Clean_Palmmute";
        string DScD = "D_Scale_Distorted";
        string DScDP = "D_Scale_Distorted_Palmmute";

        /// <summary>
        /// In E, as in every block, the distorted palm-muted value is the clean palm-muted one with
        /// Clean replaced by Distorted, as from EOCP to EODP.
        /// </summary>
        string EOC = "E_Open_Clean";
        string EOCP = "E_Open_Clean_Palmmute";
        string EOD = "E_Open_Distorted";
        string EODP = "E_Open_Distorted_Palmmute";

        string EPC = "E_Powerchord_Clean";
        string EPCP = "E_Powerchord_Clean_Palmmute";
        string EPD = "E_Powerchord_Distorted";
        string EPDP = "E_Powerchord_Distorted_Palmmute";

        string ESiC = "E_Singlestring_Clean";
        string ESiCP = "E_Singlestring_Clean_Palmmute";
        string ESiD = "E_Singlestring_Distorted";
        string ESiDP = "E_Singlestring_Distorted_Palmmute";

        string EScC = "E_Scale_Clean";
        string EScCP = "E_Scale_Clean_Palmmute";
        string EScD = "E_Scale_Distorted";
        string EScDP = "E_Scale_Distorted_Palmmute";

        string FOC = "F_Open_Clean";
        string FOCP = "F_Open_Clean_Palmmute";
        string FOD = "F_Open_Distorted";
        string FODP = "F_Open_Distorted_Palmmute";

        string FPC = "F_Powerchord_Clean";
        string FPCP = "F_Powerchord_Clean_Palmmute";
        string FPD = "F_Powerchord_Distorted";
        string FPDP = "F_Powerchord_Distorted_Palmmute";

        string FSiC = "F_Singlestring_Clean";
        string FSiCP = "F_Singlestring_Clean_Palmmute";
        string FSiD = "F_Singlestring_Distorted";
        string FSiDP = "F_Singlestring_Distorted_Palmmute";

        string FScC = "F_Scale_Clean";
        string FScCP = "F_Scale_Clean_Palmmute";
        string FScD = "F_Scale_Distorted";
        string FScDP = "F_Scale_Distorted_Palmmute";

        string GOC = "G_Open_Clean";
        string GOCP = "G_Open_Clean_Palmmute";
        string GOD = "G_Open_Distorted";
        string GODP = "G_Open_Distorted_Palmmute";

        string GPC = "G_Powerchord_Clean";
        string GPCP = "G_Powerchord_Clean_Palmmute";
        string GPD = "G_Powerchord_Distorted";
        string GPDP = "G_Powerchord_Distorted_Palmmute";

        string GSiC = "G_Singlestring_Clean";
        string GSiCP = "G_Singlestring_Clean_Palmmute";
        string GSiD = "G_Singlestring_Distorted";
        string GSiDP = "G_Singlestring_Distorted_Palmmute";

        /// <summary>
        /// GScDP closes the table as the last of the 112 names: the final note, the final shape,
        /// distorted and palm-muted.
        /// </summary>
        string GScC = "G_Scale_Clean";
        string GScCP = "G_Scale_Clean_Palmmute";
        string GScD = "G_Scale_Distorted";
        string GScDP = "G_Scale_Distorted_Palmmute";
        #endregion

    }
}
