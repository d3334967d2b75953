^XA
^PW416
^LL240
^LH0,0
^MNM
^FO10,8^A0N,22,22^FB396,2,0,L^FD_nazwa_towaru_^FS
^FO10,52^A0N,18,18^FD_producent_^FS
^FO_x,70^A0N,90,70^FD_cena_towaru1_^FS
^FO_x,70^A0N,45,35^FD_cena_towaru2_^FS
^FO_x,120^A0N,30,30^FD_cena_towaru3_^FS
^FO10,80^A0N,26,26^FD_cena_stara_^FS
^FO10,80^GD120,30,3,B,L^FS
^FO10,120^A0N,18,18^FDPROMO _data_od_ - _data_do_^FS
^FO_width,128^BXN,2,200^FD_barcode2D_^FS
^FO10,130^A0N,18,18^FD_jm_ _przelicznik_^FS
^FO10,152^A0N,16,16^FD_kraj_pochodzenia_^FS
^FO10,174^BEN,40,Y,N^FD_barcode_^FS
^FO276,180^A0N,16,16^FD_data_etykiety_ _dlv_^FS
^FO276,200^A0N,16,16^FD_rozszerzone_^FS
^PQ1
^XZ
