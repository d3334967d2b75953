^XA
^PW464
^LL344
^LH0,0
^MNM
^FO10,8^A0N,22,22^FD_typ_naklejki_^FS
^FO10,36^A0N,20,20^FD_nazwa_towaru_^FS
^FO10,60^A0N,18,18^FD_producent_^FS
^FO10,90^A0N,30,30^FD_cena_stara_^FS
^FO10,95^GB140,20,3^FS
^FO200,80^A0N,60,50^FD_cena_nowa_^FS
^FO10,150^A0N,20,20^FDtaniej o _procent_^FS
^FO10,176^A0N,18,18^FD_przelicznik_nowy_^FS
^FO10,200^A0N,18,18^FDwazne do: _data_waznosci_^FS
^FO10,224^A0N,18,18^FD_powod_przeceny_^FS
^FO10,250^BEN,50,Y,N^FD_barcode_^FS
^PQ,0
^XZ
