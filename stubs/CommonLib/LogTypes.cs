// Stand-in for the maker's CommonLib library (not available): log type, unit type and confirm status values.
// src compares these with int literals, with each other and with other enums, and ANDs them with uint masks, so
// each is a small value type that converts to and from its number; the named values are fields of the type.
using System;

namespace CommonLib
{
    public struct LOG_TYPE : IEquatable<LOG_TYPE>
    {
        private readonly int m_nValue;
        public LOG_TYPE(int nValue) { m_nValue = nValue; }

        public static implicit operator int(LOG_TYPE t) => t.m_nValue;
        public static implicit operator LOG_TYPE(int n) => new LOG_TYPE(n);
        public static implicit operator LOG_TYPE(EVENT_TYPE e) => new LOG_TYPE((int)e);
        public static explicit operator uint(LOG_TYPE t) => (uint)t.m_nValue;
        public static explicit operator LOG_TYPE(uint n) => new LOG_TYPE((int)n);
        public static bool operator ==(LOG_TYPE a, LOG_TYPE b) => a.m_nValue == b.m_nValue;
        public static bool operator !=(LOG_TYPE a, LOG_TYPE b) => a.m_nValue != b.m_nValue;
        public bool Equals(LOG_TYPE other) => m_nValue == other.m_nValue;
        public override bool Equals(object obj) => obj is LOG_TYPE t && t.m_nValue == m_nValue;
        public override int GetHashCode() => m_nValue;
        public override string ToString() => m_nValue.ToString();

        public static readonly LOG_TYPE INVALID = 0;
        // search kinds
        public static readonly LOG_TYPE LOG_INPLACE = 1;
        public static readonly LOG_TYPE LOG_USER = 0x40000;
        public static readonly LOG_TYPE LOG_SYSTEM = 0x80000;
        // event table roots and fixed kinds
        public static readonly LOG_TYPE LOG_ROOT_USER = 0x100;
        public static readonly LOG_TYPE LOG_ROOT_SYSTEM = 0x200;
        public static readonly LOG_TYPE LOG_ROOT_SETUP = 0x300;
        public static readonly LOG_TYPE LOG_ROOT_DEVICE = 0x400;
        public static readonly LOG_TYPE LOG_TYPE_GE_DETECTION_MOTION_START = 0x420;
        public static readonly LOG_TYPE LOG_TYPE_GE_DETECTION_MOTION_STOP = 0x421;
        public static readonly LOG_TYPE LOG_ROOT_SENSOR = 0x500;
        public static readonly LOG_TYPE LOG_SENSOR_VIDEOLOSS = 0x501;
        public static readonly LOG_TYPE LOG_ROOT_HA = 0x600;
        public static readonly LOG_TYPE LOG_ROOT_ALARM_OUT_NOTIFY = 0x700;
        public static readonly LOG_TYPE LOG_ROOT_ALARM_OUT_CANCEL = 0x701;
        public static readonly LOG_TYPE LOG_ALARM_OUT_FAIL = 0x702;
        public static readonly LOG_TYPE LOG_ON_EMAP = 0x800;
        public static readonly LOG_TYPE LOG_CHANGED_EVENT_ACTION = 0x900;
        public static readonly LOG_TYPE LOG_CHANGED_EVENT_ACTION_END = 0x90F;
        public static readonly LOG_TYPE LOG_CHANGED_SMART_SENSOR = 0x910;
        public static readonly LOG_TYPE LOG_CHANGED_SMART_SENSOR_END = 0x91F;
        // camera alarm messages
        public static readonly LOG_TYPE MSG_ALRAM_MOTION_IN = 0xA00;
        public static readonly LOG_TYPE MSG_ALRAM_MOTION_STOP = 0xA01;
        public static readonly LOG_TYPE MSG_ALRAM_MOTION_BEGIN = 0xA02;
        public static readonly LOG_TYPE MSG_ALARM_VIDEO_LOSS_IN = 0xA03;
        public static readonly LOG_TYPE MSG_ALARM_VIDEO_LOSS_STOP = 0xA04;
        public static readonly LOG_TYPE MSG_ALARM_CAMERA_TEMPERATURE_IN = 0xA05;
        public static readonly LOG_TYPE MSG_ALARM_CAMERA_TEMPERATURE_STOP = 0xA06;
        public static readonly LOG_TYPE MSG_ALARM_MOTOR_DRIVING_IN = 0xA07;
        public static readonly LOG_TYPE MSG_ALARM_MOTOR_DRIVING_STOP = 0xA08;
        public static readonly LOG_TYPE MSG_ALARM_FOG_IN = 0xA09;
        public static readonly LOG_TYPE MSG_ALARM_FOG_STOP = 0xA0A;
        public static readonly LOG_TYPE MSG_ALARM_BLUR_IN = 0xA0B;
        public static readonly LOG_TYPE MSG_ALARM_BLUR_STOP = 0xA0C;
        public static readonly LOG_TYPE MSG_ALRAM_EXTERNAL_IN = 0xA0D;
        public static readonly LOG_TYPE MSG_ALRAM_EXTERNAL_STOP = 0xA0E;
        public static readonly LOG_TYPE MSG_ALRAM_EXTERNAL_BEGIN = 0xA0F;
        public static readonly LOG_TYPE MSG_ALARM_FAULT_DETECTED = 0xA10;
        public static readonly LOG_TYPE MSG_ALARM_VGHT_IN = 0xA11;
        public static readonly LOG_TYPE MSG_ALARM_VGHT_STOP = 0xA12;
        public static readonly LOG_TYPE MSG_ALARM_MJPEG_ERROR_IN = 0xA13;
        public static readonly LOG_TYPE MSG_ALARM_MJPEG_ERROR_STOP = 0xA14;
        public static readonly LOG_TYPE MSG_ALARM_H264_ERROR_IN = 0xA15;
        public static readonly LOG_TYPE MSG_ALARM_H264_ERROR_STOP = 0xA16;
        public static readonly LOG_TYPE MSG_ALARM_AGC_FAULT_IN = 0xA17;
        public static readonly LOG_TYPE MSG_ALARM_MAGNET_REVERSED_POLARITY_IN = 0xA18;
        public static readonly LOG_TYPE MSG_ALARM_MAGNET_REVERSED_POLARITY_STOP = 0xA19;
        public static readonly LOG_TYPE MSG_ALARM_PRESET_TIMEOUT_IN = 0xA1A;
        public static readonly LOG_TYPE MSG_ALARM_PRESET_TIMEOUT_STOP = 0xA1B;
        // face recognition
        public static readonly LOG_TYPE LOG_FACE_RECOGNITION = 0xC00;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION = 0xC01;
        public static readonly LOG_TYPE LOG_RESULT_FACE_RECOGNITION = 0xC02;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_RESET = 0xC03;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_START = 0xC04;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_STOP = 0xC05;
        public static readonly LOG_TYPE LOG_RESULT_FACE_RECOGNITION_RESET = 0xC06;
        public static readonly LOG_TYPE LOG_RESULT_FACE_RECOGNITION_START = 0xC07;
        public static readonly LOG_TYPE LOG_RESULT_FACE_RECOGNITION_STOP = 0xC08;
        public static readonly LOG_TYPE LOG_FACE_RECOGNTION_LICENSE_SET = 0xC09;
        public static readonly LOG_TYPE LOG_FACE_RECOGNTION_LICENSE_CHECK = 0xC0A;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_SETTING_WRITE = 0xC0B;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_SETTING_READ = 0xC0C;
        public static readonly LOG_TYPE LOG_RESULT_FACE_RECOGNITION_SETTING_WRITE = 0xC0D;
        public static readonly LOG_TYPE LOG_RESULT_FACE_RECOGNITION_SETTING_READ = 0xC0E;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_READY_FOR_WORK = 0xC0F;
        public static readonly LOG_TYPE LOG_CMD_FACE_RECOGNITION_LEARNING = 0xC10;
        public static readonly LOG_TYPE USER_DEFINE_TYPE_BEGIN_INDEX = 0x10000;
    }

    public static class UserLog
    {
        public static readonly LOG_TYPE LOG_SYSTEM_USER_EVENT = 0x101;
    }

    public static class SystemLog
    {
        public static readonly LOG_TYPE LOG_SYSTEM_AB_ANALYTICSCONN = 0x201;
        public static readonly LOG_TYPE LOG_SYSTEM_AB_ANALYTICSMOTIONDECT = 0x202;
        public static readonly LOG_TYPE LOG_SYSTEM_AB_ANALYTICSAUDIODECT = 0x203;
        public static readonly LOG_TYPE LOG_SYSTEM_AB_ANALYTICSSHOCKDECT = 0x204;
        public static readonly LOG_TYPE LOG_SYSTEM_AB_ANALYTICSTEMPDECT = 0x205;
        public static readonly LOG_TYPE LOG_SYSTEM_T_IMPACT_SENSOR = 0x206;
        public static readonly LOG_TYPE LOG_SYSTEM_T_USER_ACCEL = 0x207;
    }

    public static class CameraEvent
    {
        public static readonly LOG_TYPE LOG_CAMERA_MOTIONDETECTION = 0x440;
        public static readonly LOG_TYPE LOG_CAMERA_VIDEOLOST = 0x441;
        public static readonly LOG_TYPE LOG_CAMERA_VIDEOOCCLUSION = 0x442;
        public static readonly LOG_TYPE LOG_CAMERA_TAMPERINGDETECTED = 0x443;
        public static readonly LOG_TYPE LOG_CAMERA_VOLTAGEALERT = 0x444;
        public static readonly LOG_TYPE LOG_CAMERA_VDCONNECTED = 0x445;
        public static readonly LOG_TYPE LOG_CAMERA_VDDISCONNECTED = 0x446;
        public static readonly LOG_TYPE LOG_CAMERA_VDREMOVED = 0x447;
        public static readonly LOG_TYPE LOG_CAMERA_DIGITCHDISCONN = 0x448;
        public static readonly LOG_TYPE LOG_CAMERA_DIGITCHCONN = 0x449;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI = 0x44A;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_VIRTUAL_GATE = 0x44B;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_VIRTUAL_LOITERING = 0x44C;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_FACE = 0x44D;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_FACE_CAPTURE = 0x44E;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_DIGITALPTZ = 0x44F;
        public static readonly LOG_TYPE LOG_CAMERA_AUDIODETECTION = 0x450;
        public static readonly LOG_TYPE LOG_CAMERA_DEFOCUSDETECTION = 0x451;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_PERSON_DETECTION = 0x452;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_PERSON_COUNTING = 0x453;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_VEHICLE_DETECTION = 0x454;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_VEHICLE_LICENSEPLATE_DETECTION = 0x455;
        public static readonly LOG_TYPE LOG_CAMERA_INTELLI_VEHICLE_LICENSEPLATE_RECOG = 0x456;
    }

    public static class POSLog
    {
        public static readonly LOG_TYPE LOG_POS_CONNECTED = 0x1380;
    }

    public static class RuleEvent
    {
        public static readonly LOG_TYPE LOG_LICENSE_PLATE_BLACK_LIST = 0x1400;
    }

    public static class LPRLog
    {
        public static readonly LOG_TYPE NUM_PLATE_ZERO = 0x1500;
    }

    public struct UNIT_TYPE : IEquatable<UNIT_TYPE>
    {
        private readonly int m_nValue;
        public UNIT_TYPE(int nValue) { m_nValue = nValue; }

        public static implicit operator int(UNIT_TYPE t) => t.m_nValue;
        public static implicit operator UNIT_TYPE(int n) => new UNIT_TYPE(n);
        public static implicit operator UNIT_TYPE(CHANNEL_TYPE c) => new UNIT_TYPE((int)c);
        public static bool operator ==(UNIT_TYPE a, UNIT_TYPE b) => a.m_nValue == b.m_nValue;
        public static bool operator !=(UNIT_TYPE a, UNIT_TYPE b) => a.m_nValue != b.m_nValue;
        public bool Equals(UNIT_TYPE other) => m_nValue == other.m_nValue;
        public override bool Equals(object obj) => obj is UNIT_TYPE t && t.m_nValue == m_nValue;
        public override int GetHashCode() => m_nValue;
        public override string ToString() => m_nValue.ToString();

        // units of the event table; the recorders' unit has two names (src searches UNIT_SVR, names the group by UNIT_DEVICE)
        public static readonly UNIT_TYPE UNIT_BASE = 1, UNIT_SVR = 2, UNIT_SERVER = 3, UNIT_SSM = 4, UNIT_SYSTEM = 5,
            UNIT_USER = 6, UNIT_DEVICE = UNIT_SVR, UNIT_ENCODER = 8, UNIT_CAMERA = 9, UNIT_SENSOR = 10, UNIT_SENSOR_CHANNEL = 11,
            UNIT_ALARM_IN = 12, UNIT_ALARM_OUT = 13, UNIT_ALARMOUT_SIGNAL = 14, UNIT_ALARMENGINE = 15, UNIT_POS = 16,
            UNIT_NUMPLATE = 17, UNIT_SCHEDULE = 18, UNIT_EMAP = 19, UNIT_EMAP_GROUP = 20, UNIT_EMAP_LINK_GROUP = 21,
            UNIT_ANALYTICS = 22, UNIT_ETC = 23, UNIT_TYPE_DIGITALINPUT = 24, UNIT_TYPE_ANALYTICS_EVENT = 25,
            UNIT_TYPE_VA = 26, UNIT_TYPE_FACE_DETECTION = 27, UNIT_TYPE_BEHAVIOR_ANALYSIS = 28,
            UNIT_TYPE_FACE_RECOGNITION = 29, UNIT_TYPE_BIOMETRICS_EVENT = 30;
        // counting groups
        public static readonly UNIT_TYPE CAM = 40, SENSOR = 41, RELAY = 42, SUBRECEIVER = 43, SAFETYSENSOR = 44,
            SAFETYALARM = 45, SAFETYSENSOR_MINI = 46, CATEGORYSEARCH = 47, USER = 48, LOG = 49;
        // units of the event table for access-control readers, doors and intercoms
        public static readonly UNIT_TYPE UNIT_ACS = 31, UNIT_DOOR = 32, UNIT_INTERCOM = 33;
        // event list pages; a page of the event table's units is that unit (the search counts are kept per unit and read per page)
        public static readonly UNIT_TYPE EL_EVENTLOG_LIVE = UNIT_CAMERA, EL_EVENTLOG_RECORDING = UNIT_SENSOR, EL_EVENTLOG_TSM = UNIT_SSM,
            EL_EVENTLOG_DEVICE = UNIT_DEVICE, EL_EVENTLOG_USER = UNIT_USER, EL_EVENTLOG_SYSTEM = UNIT_SYSTEM, EL_EVENTLOG_METADATA = UNIT_POS,
            EL_EVENTLOG_CAMERA_DETECT_VEHICLE = UNIT_ALARM_IN, EL_EVENTLOG_CAMERA_DETECT_FACE = UNIT_ALARM_OUT,
            EL_EVENTLOG_CAMERA_DETECT_BARCODE_QRCODE_LPR = UNIT_SENSOR_CHANNEL, EL_EVENTLOG_CAMERA_FACE_RECOGNITION = UNIT_EMAP_GROUP,
            EL_EVENTLOG_CATEGORYSEARCH = UNIT_EMAP_LINK_GROUP;
    }

    // Log status, and the status mask of a log query: NEW 1, CONFIRMED 2, LOG 4, REPLY 8.
    public struct CONFIRM_STATUS : IEquatable<CONFIRM_STATUS>
    {
        private readonly uint m_nValue;
        public CONFIRM_STATUS(uint nValue) { m_nValue = nValue; }

        public static implicit operator uint(CONFIRM_STATUS s) => s.m_nValue;
        public static implicit operator CONFIRM_STATUS(uint n) => new CONFIRM_STATUS(n);
        public static bool operator ==(CONFIRM_STATUS a, CONFIRM_STATUS b) => a.m_nValue == b.m_nValue;
        public static bool operator !=(CONFIRM_STATUS a, CONFIRM_STATUS b) => a.m_nValue != b.m_nValue;
        public bool Equals(CONFIRM_STATUS other) => m_nValue == other.m_nValue;
        public override bool Equals(object obj) => obj is CONFIRM_STATUS s && s.m_nValue == m_nValue;
        public override int GetHashCode() => (int)m_nValue;
        public override string ToString() => m_nValue.ToString();

        public static readonly CONFIRM_STATUS NEW = 1u, CONFIRM_STATUS_NOT = 1u, CONFIRM_READY = 1u;
        public static readonly CONFIRM_STATUS CONFIRMED = 2u, STATUS_CONFIRM = 2u, END_CONFIRM = 2u, CONFIRM_STATUS_YES = 2u,
            CONFIRM_COMPLETE = 2u;
        public static readonly CONFIRM_STATUS CONFIRM_STATUS_LOG = 4u;
        public static readonly CONFIRM_STATUS REPLY = 8u, CONFIRM_MARK = 8u;
    }
}
