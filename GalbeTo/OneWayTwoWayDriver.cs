namespace GalbeTo
{
    /// <summary>
    /// Implicit ordinals follow declaration order. Newer drivers are appended after normal, so add
    /// new members at the end to keep earlier numbers stable. Prefixes: tw_ means two-way, ow_
    /// means one-way, sp_ means special.
    /// </summary>
    public enum OneWayTwoWayDriver
    {
        none = 0, // do not change
        tw_dtnr,
        tw_aprilaire, // T/STATS
        tw_xmr3,
        tw_hai, // OmniPro
        tw_onq,
        tw_aegis, // Aegis Home Automation
        tw_apex, // Aegis Apex 3
        tw_migo,
        tw_dj_s1, // 2-way DJ S1 -> Viadj driver
        ow_apex, // Aegis Apex Normal driver
        ow_audioAccess, // Comm -> BB232xis
        ow_bb232xs5,
        ow_centraLite_Elegance,
        ow_centraLite_StarLite,
        ow_clickOn,
        ow_clipsal_Lighting,
        ow_dynalite,
        ow_brivelorS12,
        ow_futronixs,
        ow_iLight, // Clare Controls - CC-IP -> IP with passcode
        ow_iPlayer, // PinkFish Media
        ow_kristil, // Comm -> Proteus
        ow_lightolier_BrillianceII,
        ow_lightolier_Compose,
        ow_liteTouch_5000LC,
        ow_liteTouch_Standard,
        ow_liteTouch_Hometouch,
        ow_lutronRA,
        ow_lutronHWI, // Comm -> Lutron HWI
        ow_lutronHWIRF, 
        ow_stewart, // Aux Control Ethernet - IP
        ow_vantage_qseries, // Vantage Lighting Systems
        ow_vantage_infusion, // Vantage Lighting Systems
        sp_viadj_s1, // 2-way DJ S1 -> Viadj driver
        sp_viadj_s2, // 2-way DJ S2 -> Viadj driver
        sp_via_dvdj,
        sp_xmr3,
        sp_dtnr,
        sp_via_quad,
        sp_via_music,
        sp_via_migo,
        sp_escient_fireball,
        sp_arq_brivelor_1_2,
        sp_arq_album_art,
        sp_escient_twirp,
        sp_escient_tunebase,
        sp_imerge_s_1000,
        normal,
        tw_dj_s2, // Two-way driver for DJ S2 -> DJ S1-b 090-200
        tw_sunfire_tgp_5, // Two-way driver for Sunfire TGP-5 -> 090-206
        tw_gemini_255, // Two-way driver for Gemini 255 -> 090-204
        tw_ge_advent, // Two-way driver for GE Advent -> 090-202
        tw_ge_concord, // Two-way driver for GE Concord -> 090-205
        tw_apex_destiny_6100, // Two-way driver for Aegis Apex Destiny 6100 -> 090-208
        tw_elk_M1, // Two-way driver for ELK Security -> 090-215
        tw_ademco_vista, // Two-way driver for Ademco/Honeywell Vista Series -> 090-216
        tw_dsc_it_100, // Two-way driver for DSC IT-100 -> 090-216
        tw_networX_nx_8e, // Two-way driver for Bosch/RBI networX NX-8E -> 090-217
        tw_lutron_HWI,
        tw_bosch_D7412GV2, // Two-way driver for Bosch Security Systems D7412GV2 Controller -> 090-217.
        tw_lutron_radiora, // Two-way driver for Lutron RadioRA -> 090-204
        tw_jandy, // Two-way driver for Jandy Freedom -> 090-212
        tw_litetouch_5000, // Two-way driver for Litetouch 5000 -> 090-218
        tw_lutron_HWI_RF,
        ow_normal, // One-way driver that uses the copy and paste from Viad088 files
        tw_tgm_100, // twoway driver for Epicenter TGM-100
        sp_tgm_100, // special driver for Epicenter TGM-100
        tw_clipsal_cbus_lighting,
        tw_centraLite_jetStream,
        tw_dynalite,
        tw_dt22
    }
}
