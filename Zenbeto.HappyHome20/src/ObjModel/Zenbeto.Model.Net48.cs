using System;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace Zenbeto.HappyHome20.ObjModel
{
    /// <summary>
    /// LINEA 20 WIZARD widgets
    ///
    /// Define WIZARD widget list
    /// </summary>
    /// <summary>
    /// This enumerations is used to identify a widget by his type
    /// </summary>
    public enum WidgetType
    {
        /// <summary>
        /// The symbol is a Single toggle switch
        /// </summary>
        BooleanButton,  //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (ON - OFF)
        /// </summary>
        OnOff,          //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (TRUE - FALSE)
        /// </summary>
        TrueFalse,      //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (UP - DOWN)
        /// </summary>
        UpDown,         //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (INC - DEC)
        /// </summary>
        IncDec,         //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (HEAT - COOL)
        /// </summary>
        HeatCool,       //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (ENABLE - DISABLE)
        /// </summary>
        EnableDisable,  //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (ALARM - NO ALARM)
        /// </summary>
        AlarmNoAlarm,   //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (START -STOP)
        /// </summary>
        StartStop,      //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (CLOSE - OPEN)
        /// </summary>
        CloseOpen,      //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (OPEN - DOOR CLOSED)
        /// </summary>
        OpenDoor,       //1 bit
        /// <summary>
        /// The symbol is two carousel and a toggle switch (AUX1 -AUX2 Toggle)
        /// </summary>
        Aux1,           //1 bit
        /// <summary>
        /// The symbol is two carousel and a toggle switch (AUX2 -AUX1 Toggle)
        /// </summary>
        Aux2,           //1 bit
        /// <summary>
        /// The symbol is one copy button and one carousel and a toggle switch (LanguageA - LanguageB Toggle)
        /// </summary>
        CallLanding,    //1 bit
        /// <summary>
        /// The symbol is one copy button and one carousel and a toggle switch (LandingA - LandingB Toggle)
        /// </summary>
        VoiceMail,      //1 bit
        /// <summary>
        /// The symbol is two carousel possible values (YES - NO)
        /// </summary>
        Privacy,     
        /// <summary>
        /// The symbol is two carousel possible values (HOME - OFFICE)
        /// </summary>
        Office,     
        /// <summary>
        /// The symbol is like an On Off enumeration and show 3 state (ON - OFF - PRIORITY)
        /// </summary>
         PriorityOnOff,    //2 bit
        /// <summary>
        /// The symbol is like an Up Down enumeration and show 3 state (UP - DOWN - PRIORITY)
        /// </summary>
        PriorityUpDown,    //2 bit
        /// <summary>
        /// The symbol is like an faders used for automation and show 3 button (UP-STOP-DOWN)
        /// </summary>
        StepStop,   //2 bit
        /// <summary>
        /// The symbol is like an faders used for automation and show 3 button (STEP LOW - STOP -STEP HIGH)
        /// </summary>
        LamellaeStepStop,   
        /// <summary>
        /// The symbol is a single spinner (value from 0 to 255)
        /// </summary>
        U8,     //1 byte
        /// <summary>
        /// The symbol is a 5 left digit with an up - down slider (value from 0 to 65535)
        /// </summary>
        U16,     //2 byte +111
        /// <summary>
        /// The symbol is a two spinner. The unit is the seconds, while the decimal is the hundredths (value from 0 to 42949672.95 sec or ~497 days)
        /// </summary>
        U32,  	//4byte +912 5 digit sx, 1 digit decimal
        /// <summary>
        /// The symbol is a single spinner, with positive and negative value (from -127 to 127)
        /// </summary>
        I8,      //1 byte
        /// <summary>
        /// The symbol is a 5 left digit and 1 for the sign with an up - down slider. This not allow edit (value from -32767 to 32767)
        /// </summary>
        I16,    // 2 byte +121  6 digit con slider
        /// <summary>
        /// The symbol is a 5 left digit and 1 for the sign with an up - down slider. This not allow edit (value from -2,147,483,647 to 2,147,483,647)
        /// </summary>
        I32,     //4byte +922 6 digit con slider
        /// <summary>
        ///  The symbol is a two spinner with two digit for each one and adjust for a system dependant. .The unit is the seconds, while the decimals are the hundredths. (value from 0 to 670.7 seconds)
        /// </summary>
        Float16, //2 byte +2 dec  6 digit (5 Intero + 1 decimale) float 16
        /// <summary>
        /// The symbol is a single spinner for percentage scaled from 0.0 to 100.0 (value from 0 to 100)
        /// </summary>
        Float32, //4byte +3 dec  5 digit sx floa32
        /// <summary>
        /// The symbol is a single spinner for pressure scale from 0.0 to 100.0 % (value from 0 to 255)
        /// </summary>
        Percent255,  //1 byte  value from 0 to 255 
        /// <summary>
        /// The symbol is a single spinner for percentage scaled from 0.0 to 400.0 
        /// </summary>
        Scaling,    //1 byte
        ///<summary>
        ///The symbol is a single spinner with a sign and in percentage (value from -100.0 to 100.0)
        /// </summary>
        SignedPercent,  //2 byte +121  6 digit con slider
        /// <summary>
        /// The symbol is a two carousel and an toggle switch (Proc - Prot. Toggle)
        /// </summary>
        HVACMode,  //1 bit Proc - Prot.
        /// <summary>
        /// The symbol is a single spinner for angle  (value from 0 to 360)
        /// </summary>
        Angle,
        /// <summary>
        /// The symbol is a graphic with three buttons and spinner for the value (value from 0 to 65535)
        /// </summary>
        RGB,        //3 byte
        /// <summary>
        /// The symbols is a copy button without any visual feedback in the program.  (always 0)
        /// </summary>
        Send0,      //1 bit always 0%
        /// <summary>
        /// The symbols is a copy button without any visual feedback in the program. (always 1)
        /// </summary>
        Send1,      //1 bit
        /// <summary>
        /// The symbol is a settings wizard for multiple buttons. (value from 0 to 1)
        /// </summary>
        CustomButtons,  //1 bit
        /// <summary>
        /// The symbol is a two carousel and an toggle switch (Auto - OFF Toggle)
        /// </summary>
        HVACContrMode   //1 bit Auto - OFF
    };
}
